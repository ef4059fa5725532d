/// <summary>
/// Names asset load kinds, with Num equal to their count (7), plus an int callback delegate.
/// </summary>
public enum AssetLoadType
{
	Invalid,
	AudioClip,
	Resources_LoadAll,
	AssetBundle,
	Texture2D,
	Txt,
	Sprite,
	Num
}

public delegate void IntHandler(int value);
