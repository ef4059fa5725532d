using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Correlation chart menu (SceneId.MenuStoryCorrelation). Its pages (MenuStoryCorrelationItem) read
/// each character's data through CharaCorrelationData.
/// </summary>
public class MenuStoryCorrelation : BaseMenu
{
	/// <summary>Master data of one character as the chart shows it.</summary>
	public class MstCharaData
	{
		public uint m_mstCharaId;
		public uint m_mstUnionId;
		public string m_name;
		public string m_explain;
	}

	/// <summary>One relation of a character: the related character, the correlation and its read flag (2 unread, 3 read).</summary>
	public class RelationChara
	{
		public uint m_targetId;
		public uint m_correlationId;
		public int m_readFlag;
	}

	/// <summary>Everything a page needs for one character: sprites, master data and relations.</summary>
	public class CharaCorrelationData
	{
		public Sprite m_iconTexture;
		public Sprite m_SBfullTexture;
		public MstCharaData m_MstCharaData;
		public List<RelationChara> m_RelationCharaList = new List<RelationChara>();
	}
}
