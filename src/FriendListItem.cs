/*
 * Fills one friend-list row from a UserProfile: name, level, last-login text, a friend-type icon
 * from the shared atlas, and a card thumbnail. Init must run first, because it stores the profile
 * and thumbnail index that SetUpdateThumnailCallback later uses. The thumbnail is applied until a
 * non-null sprite has been shown, then ignored until the next Init. A click passes the stored user
 * id to the callback given in Init.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FriendListItem : MonoBehaviour
{
	[SerializeField]
	private Text m_UserNameLbl;

	[SerializeField]
	private Text m_UserLevelLbl;

	[SerializeField]
	private Text m_LastLoginLbl;

	[SerializeField]
	private Image m_FriendTypeImg;

	[SerializeField]
	private BattleCardThum m_CardThumnail;

	[SerializeField]
	private UnityUIAtlas m_CommonUIAtlas;

	private Action<uint> m_OnClickCallback;

	private uint m_UserId;

	/// <summary>
	/// Set true only once a non-null sprite is shown; Init resets it so a reused row takes a new
	/// thumbnail.
	/// </summary>
	private bool m_IsThumnailSet;

	private int m_ThumnailIndex;

	private UserProfile m_UserProfile;

	/// <summary>
	/// Calls getThumnail at once with the stored index, and fails if Init has not set
	/// m_UserProfile.
	/// </summary>
	public void SetUpdateThumnailCallback(Func<int, Sprite> getThumnail)
	{
		SetThumnail(getThumnail(m_ThumnailIndex), false, UserSession.GetCardRarity(m_UserProfile.MstCardId), m_UserProfile.MstCardId);
	}

	private void SetThumnail(Sprite sprite, bool flag, int rarity, uint mstCardId)
	{
		if (!m_IsThumnailSet)
		{
			m_CardThumnail.Init(sprite, flag, rarity, mstCardId, 0u, 0, null, 1, 0, null);
			// A null sprite leaves the flag false, so a later call can still supply the real
			// image.
			m_IsThumnailSet = sprite != null;
		}
	}

	public void Init(UserProfile userProfile, Sprite thumnail, int thumnailIndex, Action<uint> onClick)
	{
		m_IsThumnailSet = false;
		m_ThumnailIndex = thumnailIndex;
		m_UserProfile = userProfile;
		m_UserId = m_UserProfile.UserId;
		m_UserNameLbl.text = m_UserProfile.UserName;
		m_UserLevelLbl.text = m_UserProfile.UserLevel.ToString();
		m_LastLoginLbl.text = m_UserProfile.LastLoginText;
		string text = TextKeys2.GetDisplayFollowLabel(m_UserProfile.FriendType);
		ImageHelper.SetAtlasSprite(m_FriendTypeImg, m_CommonUIAtlas, text, false);
		SetThumnail(thumnail, false, UserSession.GetCardRarity(m_UserProfile.MstCardId), m_UserProfile.MstCardId);
		m_OnClickCallback = onClick;
	}

	/// <summary>
	/// These four entry points all just forward to Init.
	/// </summary>
	public void InitFriendWithOfflineStatus(UserProfile userProfile, Sprite thumnail, int thumnailIndex, Action<uint> onClick) { Init(userProfile, thumnail, thumnailIndex, onClick); }

	public void InitFriendWithNameIcon(UserProfile userProfile, Sprite thumnail, int thumnailIndex, Action<uint> onClick) { Init(userProfile, thumnail, thumnailIndex, onClick); }

	public void InitFriendWithLevelBadge(UserProfile userProfile, Sprite thumnail, int thumnailIndex, Action<uint> onClick) { Init(userProfile, thumnail, thumnailIndex, onClick); }

	public void BindFriendPending(UserProfile userProfile, Sprite thumnail, int thumnailIndex, Action<uint> onClick) { Init(userProfile, thumnail, thumnailIndex, onClick); }

	public void OnClickItem()
	{
		// The sound plays even when no callback was given.
		SoundManager.PlaySE(2u, false);
		if (m_OnClickCallback != null)
		{
			m_OnClickCallback(m_UserId);
		}
	}
}
