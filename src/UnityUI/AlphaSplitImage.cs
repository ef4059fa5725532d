namespace UnityUI
{
	/// <summary>
	/// Image that shows a named sprite of its AlphaSplitAtlas.
	/// </summary>
	public class AlphaSplitImage : UnityEngine.UI.Image
	{
		public AlphaSplitAtlas Atlas;

		public void SetSprite(string spriteName, bool nativeSize)
		{
			ImageHelper.SetAtlasSprite(this, Atlas, spriteName, nativeSize);
		}
	}
}
