/*
 * One row of a gacha rate list: Init shows a card's name and the given rate text and stores its
 * id, SetThumnail draws the card image, and a click asks the server for that card's detail and
 * opens a popup from the reply.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GachaDisChargeItem : MonoBehaviour
{
	[SerializeField]
	private BattleCardThum m_CardThumnail;
	
	[SerializeField]
	private Text m_ItemNameLbl;
	
	[SerializeField]
	private Text m_ItemRateLbl;
	
	private Sprite m_sprCharacter;
	
	/// <summary>
	/// Set by Init and sent by OnItemClick, so Init must run before the row is clicked.
	/// </summary>
	private uint m_nCardId;

	public void Init(uint nCardId, string Rate)
	{
		m_nCardId = nCardId;
		CardMaster cardMaster = MasterTable<CardMaster>.Lookup(nCardId.ToString());
		// With no master entry, the name label keeps its previous text.
		if (cardMaster != null)
		{
			m_ItemNameLbl.text = cardMaster.GetBracketedName();
		}
		m_ItemRateLbl.text = Rate;
	}

	public void SetThumnail(Sprite Thumnail, uint CardIDFms)
	{
		m_CardThumnail.Init(Thumnail, false, UserSession.GetCardCost(CardIDFms), CardIDFms, 0u, 0, null, 1, 0, null);
	}

	public void OnItemClick()
	{
		SoundManager.PlaySE(2u, false);
		Hashtable requestParams = new Hashtable();
		requestParams["userID"] = UserSession.UserId;
		requestParams["mstCardID"] = m_nCardId;
		Api.Request("gacha/emissionsCardDetail", requestParams, delegate(object response)
		{
			OnCardDetailResponse(response);
		}, OnRequestError, true);
	}

	private void OnCardDetailResponse(object response)
	{
		ShowCardDetail(response);
	}

	private void ShowCardDetail(object response)
	{
		if (response != null)
		{
			DataReader reader = new DataReader(response);
			// The popup opens only when the reply has specialSkillInfo.
			if (reader != null && reader.HasDataKey("specialSkillInfo"))
			{
				string content = reader.GetValue<string>("specialSkillInfo");
				string skillInfo = reader.GetValue<string>("skillInfo");
				PopupManager.ShowPopupGachaDisChargeDetail(string.Empty, m_nCardId, content, skillInfo);
			}
		}
	}

	/// <summary>
	/// Error callback waits one frame and shows nothing.
	/// </summary>
	private IEnumerator OnRequestError()
	{
		yield return null;
	}
}
