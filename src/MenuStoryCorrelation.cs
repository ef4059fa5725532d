using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Correlation chart menu (SceneId.MenuStoryCorrelation). Its pages (MenuStoryCorrelationItem) read
/// each character's data through CharaCorrelationData.
/// </summary>
public class MenuStoryCorrelation : BaseMenu
{
	[SerializeField]
	private MenuStoryCorrelationItem m_Item;		// the chart's page

	private SceneId m_Back = SceneId.MainMenu;
	private readonly Dictionary<uint, CharaCorrelationData> m_CharaData = new Dictionary<uint, CharaCorrelationData>();

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		m_Back = ParamReader.GetValue(hash, "back", SceneId.MainMenu);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Story, TextLocalizer.GetText("option_menu_button_correlationDiagram", string.Empty));
		Hashtable param = new Hashtable();
		param["userID"] = UserSession.UserId;
		Api.Request("correlation/correlationList", param, OnCorrelationList, null, true);
	}

	/// <summary>The reply: one page per army (by union id, as the union list is sorted), its characters and their relations.</summary>
	private void OnCorrelationList(object result)
	{
		List<ScreenModel> pages = ((List<object>)result).Select(row => new ScreenModel(row)).OrderBy(page => page.MstUnionId).ToList();
		foreach (CharaModel chara in pages.SelectMany(page => page.CharaList))
		{
			GetCharaData(chara.CharaKey).m_RelationCharaList = chara.Correlations.Select(c => new RelationChara { m_targetId = c.CorrelatedCharaId, m_correlationId = c.CorrelationId, m_readFlag = c.Status }).ToList();
		}
		m_Item.Init(pages, UnionData.GetUnionsSortedSeptenary(), GetCharaData);
		m_Item.DispUpdate(0);
		ScreenManager.FadeIn(null);
	}

	/// <summary>A character's data, its master row read on first use.</summary>
	private CharaCorrelationData GetCharaData(uint charaId)
	{
		if (!m_CharaData.TryGetValue(charaId, out CharaCorrelationData data))
		{
			CharaMaster mst = MasterTable<CharaMaster>.Lookup(charaId.ToString());
			data = new CharaCorrelationData { m_MstCharaData = new MstCharaData { m_mstCharaId = charaId, m_mstUnionId = mst != null ? mst.UnionId : 0, m_name = mst != null ? mst.Name : string.Empty } };
			m_CharaData[charaId] = data;
		}
		return data;
	}

	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(m_Back, null, true));
	}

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
