/*
 * Shows a card's story list screen. Init reads the selected card from the passed hash and requests
 * "story/cardStoryList". When the reply arrives, the APISuccsses coroutine fills the list, the
 * name, the percent text, the crest and the images, then fades the screen in. Start subscribes
 * OnClickStory to the button group, and a chosen story triggers "story/selectCard" before
 * CardStoryRequests sends the story name request. Sprite keys collected while loading and the
 * cloned icon objects are released in OnExit.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

public partial class MenuCardStory : BaseMenu
{
	private static readonly string CRESTFORMAT = "com_symbol_{0}";
	private static readonly string NICKNAMEFORMAT = "cardstory_nickname";
	private static readonly string NAMEFORMAT = "cardstory_name";
	private static readonly string TITLE = "cardstory_title";

	private static readonly UnityEngine.Vector3 S_CHARA_POS = new UnityEngine.Vector3(-460, -70, 0);
	private static readonly UnityEngine.Vector3 CHARA_POS = new UnityEngine.Vector3(-408, 0, 0);

	[UnityEngine.SerializeField]
	[UnityEngine.Header("--親愛パーセントテキスト")]
	private UnityEngine.UI.Text m_PersonalText = null;

	[UnityEngine.SerializeField]
	[UnityEngine.Header("親愛パーセントテキスト小数点")]
	private UnityEngine.UI.Text m_PersonalPointText = null;

	[UnityEngine.SerializeField]
	[UnityEngine.Header("--キャラ名テキスト")]
	private UnityEngine.UI.Text	m_CardName = null;

	[UnityEngine.SerializeField]
	[UnityEngine.Header("--無限ストーリー")]
	private ItemListCreator m_List = null;

	[UnityEngine.SerializeField]
	[UnityEngine.Header("--リスト表示アイテム")]
	private UnityEngine.RectTransform m_ListItem = null;

	[UnityEngine.SerializeField]
	[UnityEngine.Header("--カードイメージ")]
	private UnityEngine.UI.Image m_CardImage = null;

	[UnityEngine.SerializeField]
	[UnityEngine.Header("--ミニキャラアイコン")]
	private UnityEngine.UI.Image m_MiniIconImage = null;

	[UnityEngine.SerializeField]
	[UnityEngine.Header("--家紋")]
	private UnityEngine.UI.Image m_Crest = null;

	[UnityEngine.SerializeField]
	[UnityEngine.Header("--共通アトラス")]
	private UnityUIAtlas m_CommonAtlas = null;

	[UnityEngine.SerializeField]
	[UnityEngine.Header("--ボタン管理")]
	private MenuButtonGroup	m_ButtonGroup = null;

	[UnityEngine.SerializeField]
	[UnityEngine.Header("--交流オブジェ")]
	private UnityEngine.GameObject	m_SkinShipObj = null;

	private UnityEngine.GameObject[] m_IconList = null;

	private CardData					m_Data;
	private uint						m_SelectCardID;
	private CardData4					m_CardParam = null;

	private List<ulong>							m_uKeyList = new List<ulong>();

	private int									m_BackCardStatusFlg = 0;

	private SceneId								m_BackMenu;

	void Start()
	{
		m_ButtonGroup.onClickEvent += OnClickStory;
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Story, TextLocalizer.GetText(TITLE, string.Empty));
		CommonUI.ShowHome();

		// A full card param takes precedence over a bare ID, and only that case sets m_CardParam.
		// If neither key is present, m_SelectCardID stays 0 and the master lookup below is done
		// with "0".
		if(hash.ContainsKey("selected_card_param"))
		{
			m_CardParam = (CardData4)hash["selected_card_param"];
			m_SelectCardID = m_CardParam.APIBBMNFNDC;
		}
		else if(hash.ContainsKey("selected_card_id"))
		{
			m_SelectCardID = (uint)hash["selected_card_id"];
		}

		if(hash.ContainsKey("back_cardStatusFlg") == true)
		{
			m_BackCardStatusFlg = (int)hash["back_cardStatusFlg"];
		}

		m_BackMenu = ParamReader.DNEIPADMFPB<SceneId>(hash, "back_menu", SceneId.CardSelectBase);

		// The skinship object is shown only when m_CardParam exists, because OnClickSkinship
		// forwards that object to the next scene.
		m_SkinShipObj.SetActive(m_CardParam != null);

		Hashtable postData = new Hashtable();
		postData["mstCardID"] = this.m_SelectCardID;
		postData["cardNo"] = MasterTable<CardMaster>.Lookup(m_SelectCardID.ToString()).CardNo;

		Api.Request("story/cardStoryList", postData,
			(_result) =>
			{
				// The handler starts a coroutine because filling the screen waits on sprite loads.
				StartCoroutine(APISuccsses(_result));
			}, null);
	}


	IEnumerator APISuccsses(object _result)
	{
		m_Data = new CardData(_result);

		// The list is sized to the story count, and OnUpdateItem fills each item from CardStories
		// by its index. The callback passed here calls ResetChildReference on the button group.
		m_List.Init(
			m_Data.CardStories.Count,
			m_ListItem,
			OnUpdateItem,
			() =>
			{
				m_ButtonGroup.ResetChildReference();
			},
			true
		);

		m_CardName.text = string.IsNullOrEmpty(m_Data.Nickname) ?
								string.Format(TextLocalizer.GetText(NAMEFORMAT, string.Empty), m_Data.CardName):
								string.Format(TextLocalizer.GetText(NICKNAMEFORMAT, string.Empty), m_Data.Nickname, m_Data.CardName);

		// The integer and fractional parts go to two texts. For example, Personal 45.5 gives "45."
		// here, and on the next line the fraction 0.5, rounded to two places and multiplied by 10,
		// gives "5" followed by TextKeys.KNDEFDGLJEE.
		m_PersonalText.text = UnityEngine.Mathf.FloorToInt(m_Data.Personal).ToString()+".";
		m_PersonalPointText.text = (Math.Round((double)(m_Data.Personal - (int)m_Data.Personal), 2, MidpointRounding.AwayFromZero)*10).ToString() + TextKeys.KNDEFDGLJEE;

		// A rarity of 2 selects the layout with the mini icons and the S_CHARA_POS card position.
		// Any other rarity uses CHARA_POS and hides the icons.
		var isWife = (m_Data.CardRare == 2);
		m_MiniIconImage.enabled = isWife;

		var chara = MasterTable<CharaMaster>.Lookup(m_Data.CharaId.ToString());
		m_Crest.sprite = m_CommonAtlas.GetSprite(string.Format(CRESTFORMAT, chara.JLHDKGIMEGA.ToString("000")));

		// Each loader callback records its key in m_uKeyList so OnExit can release the resource.
		yield return StartCoroutine(SpriteLoader.LoadSpriteSlot22(m_Data.CardId, (key, t, sprite) =>
		{
			m_uKeyList.Add(key);
			m_CardImage.sprite = sprite;
		}));

		m_CardImage.transform.localPosition = isWife ?
								S_CHARA_POS :
								CHARA_POS;

		// アイコン作成
		if (isWife)
		{
			// The array is sized to SubCharaIds.Count, but only indices above 0 with a nonzero ID
			// receive a clone. Index 0 reuses m_MiniIconImage itself.
			m_IconList = new UnityEngine.GameObject[m_Data.SubCharaIds.Count];

			for (int i = 0; i < m_Data.SubCharaIds.Count; i++)
			{
				// マスターID==0は表示しない
				if (m_Data.SubCharaIds[i] == 0)
				{
					continue;
				}

				var icon = m_MiniIconImage;

				// 一枚目は別途表示しているので、無視
				if (i > 0)
				{
					// The clone is passed, with the original icon's parent transform, to
					// NumberFormatter.OFEPOMHCIBH, and it is stored so OnExit can destroy it.
					icon = UnityEngine.Object.Instantiate(m_MiniIconImage);
					NumberFormatter.OFEPOMHCIBH(m_MiniIconImage.transform.parent, icon.transform);
					m_IconList[i] = icon.gameObject;
				}

				icon.enabled = true;

				// Each icon load is awaited before the next starts. The lambda captures this
				// iteration's own icon variable, so every sprite lands on its matching image.
				yield return StartCoroutine(SpriteLoader.LoadSpriteSlot10(m_Data.SubCharaIds[i], (key, t, sprite) =>
				{
					m_uKeyList.Add(key);
					icon.sprite = sprite;
				}));
			}
		}

		ScreenManager.FadeIn();
	}

	void OnUpdateItem(int num, UnityEngine.GameObject obj)
	{
		MenuCardStoryItem item = obj.GetComponent<MenuCardStoryItem>();
		item.Init(num, m_Data.CardStories[num]);
	}

	/// <summary>
	/// _num is used directly as an index into CardStories, so it must fall within the count the
	/// list was built with.
	/// </summary>
	void OnClickStory(int _num)
	{
		SoundManager.PlaySE(2u, false);

		Hashtable postData = new Hashtable();
		postData["cardNo"] = m_Data.CardNo;
		// The story ID and the session's IKHHDOEGDKI value are sent with the card number. The
		// reply is wrapped in a DataReader and used only after the fade-out completes.
		postData["mstCardStoryID"] = m_Data.CardStories[_num].JINPNBMGCCF;
		postData["masterVersion"] = UserSession.IKHHDOEGDKI;

		Api.Request("story/selectCard", postData,
			(_result) =>
			{
				DataReader param = new DataReader(_result);
				ScreenManager.FadeOut(()=>
				{
					new CardStoryRequests { TextLookup = param, Menu = this }.SendStoryNameRequest();
				});
			}, null);
	}

	public void OnClickSkinship()
	{
		SoundManager.PlaySE(2u, false);
		var hash = new Dictionary<string, object>();
		hash.Add("userCardParamData", m_CardParam);
		ScreenManager.FadeOut(() => {
			UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, hash, true);
		});
	}

	protected override void OnBack()
	{
		// The menu returns to card selection in CardStory mode. It hands back the
		// back_cardStatusFlg value that Init received, which is 0 if none was passed.
		base.OnBack();
		{
			var hash = new Dictionary<string, object>();
			hash.Add("type", CardSelectBase.CardSelectMode.CardStory);
			hash.Add("back", SceneId.StoryMenuSelect);
			hash.Add("back_cardStatusFlg", m_BackCardStatusFlg);
			ScreenManager.FadeOut(() => { UnitySceneManager.LoadMenu(SceneId.CardSelectBase, hash, false); });
		}
	}

	public override void OnExit()
	{
		base.OnExit();

		// This releases every sprite key collected by the loaders in APISuccsses.
		for (int i = 0; i < m_uKeyList.Count; i++)
		{
			SpriteLoader.ReleaseResource(m_uKeyList[i]);
		}

		// m_IconList is null unless the rarity-2 branch ran.
		if(m_IconList != null)
		{
			for (int i = 0; i < m_IconList.Length; i++)
			{
				UnityEngine.Object.Destroy(m_IconList[i]);
			}
		}

		CommonUI.SetDefaultButtonLayout();
	}
}
