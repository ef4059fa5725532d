using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sprite atlas asset: the sprites it holds, looked up by name.
/// </summary>
public class UnityUIAtlas : MonoBehaviour, UnityUI.IAtlas
{
	[SerializeField]
	private List<Sprite> m_Sprites = new List<Sprite>();

	public Sprite GetSprite(string spriteName)
	{
		return m_Sprites.Find(s => s != null && s.name == spriteName);
	}

	public bool Contains(string spriteName)
	{
		return GetSprite(spriteName) != null;
	}

	public Sprite FindSprite(string spriteName) => GetSprite(spriteName);
	public Sprite MPBNFINJABL(string spriteName) => GetSprite(spriteName);
	public Sprite JNJLFKMKBIE(string spriteName) => GetSprite(spriteName);
}
