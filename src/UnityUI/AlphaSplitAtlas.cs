namespace UnityUI
{
	/// <summary>
	/// Atlas whose colour and alpha come from separate textures; looked up by sprite name like UnityUIAtlas.
	/// </summary>
	public class AlphaSplitAtlas : UnityUIAtlas
	{
	}
}
