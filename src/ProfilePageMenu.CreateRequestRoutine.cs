/*
 * Fills the profile page from a user data payload: the page mode picks either the friend panel or
 * the own-profile panel, which then gets its labels and inputs, and the deck's total power is
 * shown. It then waits for the deck card routine and then for the card stand sprite load.
 * pendingCardIds is replaced on each run and gains ids from the sprite callback. With any input,
 * the screen fades in at the end and clears the transition suppression flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class ProfilePageMenu : BaseMenu
{
	private IEnumerator CreateRequestRoutine(object sourceData)
	{
		// A null payload skips all filling but still reaches the fade-in.
		if (sourceData != null)
		{
			UserDataResponse3 userData = new UserDataResponse3(sourceData);
			if (userData != null)
			{
				pendingCardIds = new List<ulong>();

				if (pageMode == PageMode.Friend)
				{
					profileName = userData.UserName;
					m_FriendProfileUI.m_UserNameLbl.text = userData.UserName;
					UpdateFriendTypeImage(userData.FriendType);
					m_FriendProfileUI.m_UserLevelLbl.text = userData.UserLevel.ToString();
					m_FriendProfileUI.m_LastLoginLbl.text = userData.LastLoginText;
					UpdateFollowButtons(userData.FriendType);
					m_FriendProfileObj.SetActive(true);
					m_UserProfileObj.SetActive(false);
				}
				else
				{
					m_UserProfileUI.m_UserLevelLbl.text = userData.UserLevel.ToString();
					m_UserProfileUI.m_LastLoginLbl.text = userData.LastLoginText;
					// A null or empty birthday leaves the label's previous text in place.
					if (!string.IsNullOrEmpty(userData.Birthday))
					{
						m_UserProfileUI.m_UserBirthDayLbl.text = UserSession.FormatDateText(userData.Birthday);
					}
					m_UserProfileUI.m_UserNameInput.text = userData.UserName;
					m_UserProfileUI.m_UserNickNameInput.text = userData.UserNickname;
					m_FriendProfileObj.SetActive(false);
					m_UserProfileObj.SetActive(true);
				}

				// "#,0" groups thousands and drops decimals, so 12345 shows as 12,345 in a culture
				// that uses commas.
				m_TotalPowerLbl.text = userData.Deck.TotalPower.ToString("#,0");

				yield return RunIdCoroutine(userData.Deck.CardIds, userData.UserId);

				CardMaster cardStand = MasterTable<CardMaster>.Lookup(userData.CardId.ToString());
				if (cardStand != null)
				{
					yield return StartCoroutine(SpriteLoader.LoadSpriteSlot22(userData.CardId, (ulong id, ResourceHandle handle, Sprite sprite) =>
					{
						pendingCardIds.Add(id);
						ImageHelper.SetAtlasSprite(m_CardStandTexture, sprite, false);
					}));

					// Only rarity 2 uses HiddenPanelPosition; every other rarity uses
					// ShownPanelPosition.
					m_CardStandTexture.transform.localPosition = cardStand.Rarity == 2 ? HiddenPanelPosition : ShownPanelPosition;
				}

				// These run after the name inputs are set above, so they check the loaded names.
				OnUserNameValueCheck();
				OnUserNickNameValueCheck();
			}
		}

		ScreenManager.FadeIn(() => { ScreenManager.SuppressTransition = false; });
	}
}
