/*
 * Fills one selectable helper row with the helper's card name, user name, total power, card level,
 * help-point text, follow mark, item icon and card thumbnail. Init may run again on the same row:
 * it reuses the thumbnail made on the first call, and releases the earlier item icon when a new
 * one loads. The icon's resource key is kept in a field so OnDestroy can release it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;


public class HelpSelectItem : MonoBehaviour 
{
	private const string TEXT_ID_LV = "status_lvl2";
	private const string TEXT_ID_TOTALPOWER = "raid_help_select_totalpowar";
	private const string TEXT_ID_PLUS = "battlemenu_helpselect_plus";

	[SerializeField] private Text m_CharaName;
	[SerializeField] private Text m_UserName;

	[SerializeField] private Text m_TotalPowerTitle;
	[SerializeField] private Text m_TotalPower;

	[SerializeField] private Text m_CardLvTitle;
	[SerializeField] private Text m_CardLv;

	[SerializeField] private Text m_Point;

	// カード背景
	[SerializeField] private Transform m_CardThumParent;
	[SerializeField] private BattleCardThum m_CardThumPref;

	[SerializeField] private UnityUIAtlas m_Atlas;

	// フレンドオブジェ
	[SerializeField] private GameObject m_FriendObj;
	[SerializeField] private Image m_FriendRankImg = null;

	// アイテムアイコン
	[SerializeField] private Image m_ItemIconImg;

	[SerializeField]	private MenuButtonContents	m_button;
	private BattleCardThum m_CardThum = null;

	/// <summary>
	/// Key of the item icon asset currently held; 0 means none, so release is skipped.
	/// </summary>
	private ulong	m_ResourceKey = 0;

	public void Init(int _num , FriendProfile _help, Sprite image , Action longClickCallback = null, Action<int> itemTapCallback = null)
	{
		m_button.buttonNum = _num;
		CardMaster mst = MasterTable<CardMaster>.Lookup(_help.CardId.ToString());

		m_UserName.text = _help.UserName;
		m_CharaName.text = string.Empty;

		// If the card lookup fails, the name stays empty rather than keeping an earlier row's
		// value.
		if (mst != null)
		{
			m_CharaName.text = mst.CardName;
		}

		m_TotalPowerTitle.text = TextLocalizer.GetText(TEXT_ID_TOTALPOWER,string.Empty);
		m_TotalPower.text = NumberFormatter.FormatNumber(_help.TotalPower);

		m_CardLvTitle.text = TextLocalizer.GetText(TEXT_ID_LV, string.Empty);
		m_CardLv.text = _help.CardLevel.ToString();

		ItemMaster mst_r = MasterTable<ItemMaster>.Lookup(_help.ItemId.ToString());

		// The item name (empty when the item lookup fails) and the help point are the first and
		// second format arguments.
		m_Point.text = string.Format(TextLocalizer.GetText(TEXT_ID_PLUS, string.Empty), mst_r != null ? mst_r.ItemName : string.Empty, _help.HelpPoint);

		// フレンド判定
		if (_help.FriendType != (uint)BuildConfig.FollowState.NotFollowAndFollower)
		{
			// フレンド用マークの管理
			m_FriendObj.SetActive(true);
			string rank_sprite = TextKeys2.GetFollowLabelKey((BuildConfig.FollowState)(int)_help.FriendType);

			// With no label key, the rank image keeps its previous sprite.
			if (string.IsNullOrEmpty(rank_sprite) == false)
			{
				m_FriendRankImg.sprite = m_Atlas.GetSprite(rank_sprite);
			}
		}
		else
		{
			m_FriendObj.SetActive(false);
		}

		if (mst_r != null)
		{
			StartCoroutine(SpriteLoader.LoadItemIcon(mst_r.IconId, delegate (ulong key, ResourceHandle handle, Sprite sprite) {
				// Releasing the prior key before storing the new one stops a reused row from
				// keeping its old icon loaded.
				if (m_ResourceKey != 0)
				{
					SpriteLoader.ReleaseAsset(m_ResourceKey);
				}
				m_ResourceKey = key;
				ImageHelper.SetAtlasSprite(m_ItemIconImg, sprite, false);
			}));
		}

		// The thumbnail is instantiated once and parented with a reset transform; later calls only
		// re-init it.
		if (m_CardThum == null)
		{
			m_CardThum = GameObject.Instantiate(m_CardThumPref) as BattleCardThum;
			NumberFormatter.AddChildWithMatrixReset(m_CardThumParent, m_CardThum.gameObject.transform); 
		}

		// The thumbnail callback opens card detail with a helpTransition flag of 1 and the
		// battle-select scene id.
		m_CardThum.Init(image, false, UserSession.GetCardState(_help.CardId), _help.CardId, _help.UserId, 0, (uid, cid) =>
		{
			Dictionary<string, object> dic = new Dictionary<string, object>();
			dic.Add( "helpTransition" , 1 );

			UserSession.TransitionCardDetail(uid, cid, SceneId.MenuStageBattleSelect, dic, longClickCallback);

		}, 2 , _num, itemTapCallback);
	}

	private void OnDestroy()
	{
		if (m_ResourceKey != 0)
		{
			SpriteLoader.ReleaseAsset(m_ResourceKey);
		}
	}
}
