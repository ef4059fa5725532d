/*
 * Fills one helper row in the co-op raid list from a FriendProfile. Init is the only entry point:
 * it sets up a card thumbnail showing the first card of the deck, then sets the name, level,
 * power, friend badge and button. The thumbnail comes from CardThum, which builds it on first use.
 */
using UnityEngine;
using UnityEngine.UI;


public class MenuCoopRaidHelpItem : MonoBehaviour
{
	[SerializeField]
	GameObject		m_CardThumPre;

	[SerializeField]
	GameObject		m_CardParent;

	[SerializeField]
	Text			m_UserName;

	[SerializeField]
	Text			m_UserLv;

	[SerializeField]
	Text			m_UserPower;

	[SerializeField]
	Image		m_FriendImage;

	[SerializeField]
	GameObject	m_MutualObj;

	//カード情報用
	BattleCardThum	_cardThum;

	[SerializeField]
	MenuButtonContents	m_button;

	[SerializeField]
	Sprite[]			m_FriendImages;

	

	//==============================================================================
	//カードを取得
	//プレハブから作成、親の設定
	//
	//戻り値　　　:　カードサムネイルスクリプト
	//==============================================================================
	BattleCardThum CardThum {
		get {
			// The thumbnail is built once and reused, so calling Init again does not add more
			// copies under m_CardParent.
			if(_cardThum == null ){

				//プレハブから作成　→親の設定
				var go = (GameObject)Instantiate(m_CardThumPre);
				NumberFormatter.SetParent(m_CardParent, go);

				_cardThum = go.GetComponent<BattleCardThum>();


			}
			return _cardThum;
		}
	}


	//==============================================================================
	//初期設定
	//
	//パラメータ1 : カードデータ
	//パラメータ2 : カードスプライト
	//パラメータ3 : 番号
	//パラメータ4 : タップ時処理
	//パラメータ5 : 長押し時処理
	//==============================================================================
	public void Init(FriendProfile _data, Sprite _card, int num, System.Action<int> onClickCallback, System.Action onLongPressCallback ) {

		//カードへの情報の設定(背景も設定)
		CardThum.Init	(	_card			,false							//カード画像
			,UserSession.GetCardJob(_data.Deck.CardIds[0])	//役職
			,_data.Deck.CardIds[0]			//ID
			,_data.UserId
			,0u
			,(group,id)	=>	{
				//マルチプレイ
				UserSession.MoveNext( group, id, SceneId.MenuCoopRaid, null, null );
				// The caller's long-press handler runs after the scene move is requested.
				onLongPressCallback();
			}
			,2
			,num
			,onClickCallback
		);
		m_UserName.text			= _data.UserName;
		m_UserLv.text			= _data.UserLevel.ToString();
		m_UserPower.text		= NumberFormatter.Format(_data.Deck.TotalPower).ToString();
		m_MutualObj.SetActive( _data.FriendType == 3u);
		// FriendType is used directly as an index, so m_FriendImages needs an entry for every
		// value, including 0, which is hidden. For example, FriendType 2 shows m_FriendImages[2].
		m_FriendImage.sprite = m_FriendImages[_data.FriendType];
		m_FriendImage.enabled = !(_data.FriendType == 0u);
		// Same num as the thumbnail's click callback.
		m_button.buttonNum = num;
		m_button.button.enabled = true;
	}
}
