/*
 * Shows an area-info popup filled from a GameRecord. A coroutine loads the reward sprite, and its
 * callback creates the reward item and records the loaded id, which OnDestroy later releases.
 * Mission texts, mission flag images, up to six enemy-type icons and the localized subtitles are
 * filled in. Then the base popup opens with a localized title, and a Closed handler is attached
 * that destroys the icons and runs the caller's callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupAreaDetail : PopupBase
{
	private const string KeyTitle = "battlemenu_ereainfo_title";

	[SerializeField]
	private Text[] m_MissionText;

	[SerializeField]
	private Image[] m_MissionImage;

	[SerializeField]
	private UnityUIAtlas m_CommonAtlas;

	[SerializeField]
	[Header("--報酬アイテム")]
	private GameObject m_Item;

	[SerializeField]
	[Header("--報酬アイテムの親")]
	private GameObject m_ItemParent;

	[SerializeField]
	private AppearEnemyItem m_AppearEnemyItemPref;

	[SerializeField]
	private GameObject m_AppearEnemyItemParent;

	[SerializeField]
	private Text[] m_SubTitleText;

	private static readonly string[] ShowSubTitle = new string[3] { "battlemenu_ereainfo_reward", "battlemenu_ereainfo_spawninfo", "battlemenu_ereainfo_mission" };

	private System.Collections.Generic.List<AppearEnemyItem> m_UnitItems;

	/// <summary>
	/// Ids of sprites loaded for the reward item, added by the load callback and released one by
	/// one on destroy.
	/// </summary>
	private System.Collections.Generic.List<ulong> m_loadedItem;

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (m_loadedItem != null)
		{
			for (int i = 0; i < m_loadedItem.Count; i++)
			{
				SpriteLoader.ReleaseAsset(m_loadedItem[i]);
			}
		}
	}

	public void Open(string AreaInfoURL, GameRecord AreaDetailData, System.Action endCallBack)
	{
		// Created before the coroutine starts, because the load callback adds to it.
		m_loadedItem = new System.Collections.Generic.List<ulong>();
		StartCoroutine(SpriteLoader.ECJAPKEBJOH(AreaDetailData.ExtraData.DLAFFDHBLEC, (BuildConfig.ItemCategory)AreaDetailData.ExtraData.OBFANKHCJHM, delegate(ulong dlFileId, ResourceHandle dlFileSize, Sprite sprite)
		{
			GameObject gameObject = Object.Instantiate(m_Item);
			NumberFormatter.OFEPOMHCIBH(m_ItemParent, gameObject);
			gameObject.GetComponent<RewardItem>().Init(sprite, AreaDetailData.ExtraData.PNCFEDPNHFI, (BuildConfig.ItemCategory)AreaDetailData.ExtraData.OBFANKHCJHM, AreaDetailData.ExtraData.DLAFFDHBLEC);
			m_loadedItem.Add(dlFileId);
		}));
		System.Collections.Generic.List<AreaMission> list = AreaMission.FindByMstAreaId(AreaDetailData.AreaId);
		for (int i = 0; i < m_MissionText.Length; i++)
		{
			// With no missions, the texts keep their earlier contents. With two missions and three
			// slots, the third slot gets an empty string. FlagList is read for every slot, so it
			// needs at least as many entries as m_MissionText.
			if (list != null && list.Count > 0)
			{
				string text = string.Empty;
				if (list.Count > i)
				{
					text = TextKeys2.BuildParamMessage(list[i]);
				}
				m_MissionText[i].text = text;
			}
			m_MissionImage[i].enabled = AreaDetailData.FlagList[i];
		}
		int maxEnemyIcons = 6;
		string spriteNameFormat = "btl_icon_tipe_{0}";
		m_UnitItems = new System.Collections.Generic.List<AppearEnemyItem>();
		// Caps the icons at six: with nine entries, only the first six appear.
		for (int j = 0; j < AreaDetailData.DataList.Count && j < maxEnemyIcons; j++)
		{
			AppearEnemyItem appearEnemyItem = Object.Instantiate(m_AppearEnemyItemPref);
			// The colour name fills the placeholder to build the sprite name looked up in the
			// common atlas.
			string spriteName = string.Format(spriteNameFormat, TextKeys2.GetColorName((int)AreaDetailData.DataList[j].GMBINMIDCHJ));
			appearEnemyItem.Init(m_CommonAtlas.GetSprite(spriteName), AreaDetailData.DataList[j].NGDOEOPAPCH);
			NumberFormatter.OFEPOMHCIBH(m_AppearEnemyItemParent, appearEnemyItem.gameObject);
			m_UnitItems.Add(appearEnemyItem);
		}
		// m_SubTitleText needs at least three entries, one per key.
		for (int k = 0; k < ShowSubTitle.Length; k++)
		{
			m_SubTitleText[k].text = TextLocalizer.GetText(ShowSubTitle[k], string.Empty);
		}
		Open(TextLocalizer.GetText(KeyTitle, string.Empty), OnEnter);
		Closed += delegate
		{
			for (int i = m_UnitItems.Count - 1; i >= 0; i--)
			{
				Object.Destroy(m_UnitItems[i]);
			}
			if (endCallBack != null)
			{
				endCallBack();
			}
		};
	}

	/// <summary>
	/// Passed to the base Open as the enter action.
	/// </summary>
	public void OnEnter()
	{
		SoundManager.PlaySE(6u, false);
		Close();
	}
}
