public class ScreenSize
{
	/// <summary>
	/// BaseWidth has the same value as MaxWidth, 1000.
	/// </summary>
	public static readonly int BaseWidth = 0x3E8;

	public static readonly int ReferenceHeight = 0x4DA;

	public static readonly int MaxWidth = 1000;

	public static readonly int MinHeight = 750;

	public static readonly float ScaleRatio = 0.2f;

	/// <summary>Screen width used by the story character placement (BaseWidth).</summary>
	public static int IDCGMJFAKBJ { get { return BaseWidth; } }

	/// <summary>Screen height used by the story character slides (ReferenceHeight).</summary>
	public static int NLKKJNJAKAC { get { return ReferenceHeight; } }
}
