/*
 * Shows one user's search result in a popup and hands the follow or remove decision back to the
 * caller. A show method (the ShowResult variants or the five-argument Open) copies the user id and
 * name into fields. It fills the card thumbnail, friend-type badge, three follow-state objects and
 * the name, level and last-login labels from a UserSummaryResponse, then calls the two-argument
 * Open with a background string and a button handler. Each handler plays a sound effect, records
 * an exit reason and calls Close. At teardown (OnDestroy or an OnDismiss variant) the stored exit
 * reason decides whether the input lock is set and the remove callback gets the saved id and name;
 * the close callback runs whenever it is set. A show method must run before teardown, because
 * teardown reads the fields the show method fills.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PopupFriendSearchResult : PopupBase
{
	/// <summary>
	/// Read at teardown to choose whether m_OnFriendRemove runs. Close is the first member, so a
	/// fresh instance holds Close until a handler assigns a value.
	/// </summary>
	private enum PopupExitReason
	{
		Close,
		Enter
	}

	/// <summary>
	/// Filled by every show method through Init, with rarity looked up by UserSession.GetCardRarity
	/// from the user's card id.
	/// </summary>
	[SerializeField]
	private BattleCardThum m_CardThum;

	/// <summary>
	/// These three objects are toggled together by each show method from the friend type, and each
	/// variant maps the types to its own combination.
	/// </summary>
	[SerializeField]
	private GameObject m_FollowedObj;

	[SerializeField]
	private GameObject m_NotFollowObj;

	[SerializeField]
	private GameObject m_TouchBackGuard;

	[SerializeField]
	private Image m_FriendTypeImg;

	[SerializeField]
	private Text m_UserNameLbl;

	[SerializeField]
	private Text m_UserLevelLbl;

	[SerializeField]
	private Text m_LastLoginLbl;

	/// <summary>
	/// Source atlas for the badge sprite, whose name comes from TextKeys2.GetDisplayFollowLabel.
	/// </summary>
	[SerializeField]
	private UnityUIAtlas m_CommonUIAtlas;

	/// <summary>
	/// Written by every button handler just before Close, so it describes the last button pressed.
	/// </summary>
	private PopupExitReason m_ExitReason;

	/// <summary>
	/// Saved at show time so teardown can pass them to the remove callback without the response
	/// object.
	/// </summary>
	private uint m_TargetUserId;

	private string m_TargetUserName;

	/// <summary>
	/// Runs only at teardown, and only when the exit reason matches the one the teardown method
	/// tests for.
	/// </summary>
	private Action<uint, string> m_OnFriendRemove;

	/// <summary>
	/// Optional; each teardown method calls it whenever it is non-null, after any remove callback.
	/// </summary>
	private Action m_OnClose;

	/// <summary>
	/// Plays sound effect 7 with the flag false, records Close and closes. Teardown methods that
	/// test Enter therefore skip the remove callback.
	/// </summary>
	public void CloseWithSound7A()
	{
		SoundManager.PlaySE(7u, false);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	/// <summary>
	/// Rarity and the displayed card id come from different getters. The thumbnail's sixth Init
	/// argument is 1, and the popup object is deactivated before opening.
	/// </summary>
	public void ShowResultA(string a_bg, UserSummaryResponse a_data, Sprite a_thumSprite, Action<uint, string> a_onFriendRemove, Action a_close = null)
	{
		m_TargetUserId = a_data.UserId;
		m_TargetUserName = a_data.UserName;
		m_CardThum.Init(a_thumSprite, false, UserSession.GetCardRarity(a_data.CardId), a_data.GetCardIdValue(), 0u, 1, null, 0, 0, null);
		m_OnClose = a_close;
		// A friend type of 0 hides the badge; any other value loads the sprite whose name
		// GetDisplayFollowLabel returns for GetFriendTypeCopy.
		if (a_data.FriendType == 0)
		{
			m_FriendTypeImg.gameObject.SetActive(false);
		}
		else
		{
			string a_name = TextKeys2.GetDisplayFollowLabel(a_data.GetFriendTypeCopy());
			ImageHelper.SetAtlasSprite(m_FriendTypeImg, m_CommonUIAtlas, a_name, true);
		}
		// If GetFriendType returns 1 or GetFriendTypeCopy returns 5, all three follow objects are
		// shown. Otherwise, for example with 0 and 0, both follow objects hide and only the touch
		// guard stays on.
		if (a_data.GetFriendType() != 1 && a_data.GetFriendTypeCopy() != 5)
		{
			m_NotFollowObj.SetActive(false);
			m_FollowedObj.SetActive(false);
			m_TouchBackGuard.SetActive(true);
		}
		else
		{
			m_FollowedObj.SetActive(true);
			m_TouchBackGuard.SetActive(true);
			m_NotFollowObj.SetActive(true);
		}
		m_UserNameLbl.text = a_data.UserName;
		m_UserLevelLbl.text = a_data.GetUserLevelValue().ToString();
		m_LastLoginLbl.text = a_data.GetLastLoginTextCopy();
		m_OnFriendRemove = a_onFriendRemove;
		// The handler given to Open here is CloseWithSound3B, which plays sound 3 and records
		// Close.
		base.gameObject.SetActive(false);
		Open(a_bg, new Action(CloseWithSound3B));
	}

	/// <summary>
	/// Records Enter, so teardown methods that test Enter will unlock or lock input and run the
	/// remove callback.
	/// </summary>
	public void EnterWithSound5A()
	{
		SoundManager.PlaySE(5u, false);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	/// <summary>
	/// Differs from ShowResultA in its getters, an Init sixth argument of 0, and the follow
	/// mapping. Both follow objects show with the guard hidden unless GetFriendTypeCopy is 0 or 3,
	/// in which case NotFollow also hides. The object stays active and Open gets CloseWithSound3A.
	/// </summary>
	public void ShowResultB(string a_bg, UserSummaryResponse a_data, Sprite a_thumSprite, Action<uint, string> a_onFriendRemove, Action a_close = null)
	{
		m_TargetUserId = a_data.GetUserIdCopy();
		m_TargetUserName = a_data.UserName;
		m_CardThum.Init(a_thumSprite, false, UserSession.GetCardRarity(a_data.GetCardIdSource()), a_data.GetCardIdValue(), 0u, 0, null, 0, 0, null);
		m_OnClose = a_close;
		if (a_data.FriendType == 0)
		{
			m_FriendTypeImg.gameObject.SetActive(false);
		}
		else
		{
			string a_name = TextKeys2.GetDisplayFollowLabel(a_data.FriendType);
			ImageHelper.SetAtlasSprite(m_FriendTypeImg, m_CommonUIAtlas, a_name, true);
		}
		if (a_data.GetFriendTypeCopy() != 0 && a_data.GetFriendTypeCopy() != 3)
		{
			m_NotFollowObj.SetActive(true);
			m_FollowedObj.SetActive(true);
			m_TouchBackGuard.SetActive(false);
		}
		else
		{
			m_FollowedObj.SetActive(true);
			m_TouchBackGuard.SetActive(false);
			m_NotFollowObj.SetActive(false);
		}
		m_UserNameLbl.text = a_data.UserName;
		m_UserLevelLbl.text = a_data.GetUserLevelCount().ToString();
		m_LastLoginLbl.text = a_data.LastLoginText;
		m_OnFriendRemove = a_onFriendRemove;
		base.gameObject.SetActive(true);
		Open(a_bg, new Action(CloseWithSound3A));
	}

	public void CloseWithSound7B()
	{
		SoundManager.PlaySE(7u, false);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	/// <summary>
	/// Used as the Open handler by ShowResultB, ShowResultE and ShowResultH; it plays sound 3 and
	/// records Close.
	/// </summary>
	public void CloseWithSound3A()
	{
		SoundManager.PlaySE(3u, false);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	/// <summary>
	/// Same as EnterWithSound5A except that PlaySE receives true as its second argument.
	/// </summary>
	public void EnterWithSound5LoopB()
	{
		SoundManager.PlaySE(5u, true);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	/// <summary>
	/// base.OnDestroy runs first. On an Enter exit with a remove callback, InputLocked is set false
	/// before the callback receives the saved id and name. The close callback then runs either way.
	/// </summary>
	protected void OnDismissA()
	{
		base.OnDestroy();
		if (m_ExitReason == PopupExitReason.Enter && m_OnFriendRemove != null)
		{
			ScreenManager.InputLocked = false;
			m_OnFriendRemove(m_TargetUserId, m_TargetUserName);
		}
		if (m_OnClose != null)
		{
			m_OnClose();
		}
	}

	public void EnterWithSound3A()
	{
		SoundManager.PlaySE(3u, false);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	/// <summary>
	/// Same flow as OnDismissA, but input is released through SetInputLockedA(false).
	/// </summary>
	protected void OnDismissB()
	{
		base.OnDestroy();
		if (m_ExitReason == PopupExitReason.Enter && m_OnFriendRemove != null)
		{
			ScreenManager.SetInputLockedA(false);
			m_OnFriendRemove(m_TargetUserId, m_TargetUserName);
		}
		if (m_OnClose != null)
		{
			m_OnClose();
		}
	}

	public void CloseWithSound8()
	{
		SoundManager.PlaySE(8u, false);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	public void EnterWithSound5Loop()
	{
		SoundManager.PlaySE(5u, true);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	public void EnterWithSound2()
	{
		SoundManager.PlaySE(2u, false);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	/// <summary>
	/// Tests Close rather than Enter, so the remove callback follows a Close-type button here.
	/// Input goes through SetInputLockedB(false).
	/// </summary>
	protected void OnDismissC()
	{
		base.OnDestroy();
		if (m_ExitReason == PopupExitReason.Close && m_OnFriendRemove != null)
		{
			ScreenManager.SetInputLockedB(false);
			m_OnFriendRemove(m_TargetUserId, m_TargetUserName);
		}
		if (m_OnClose != null)
		{
			m_OnClose();
		}
	}

	/// <summary>
	/// Same as OnDismissC: Close exit, SetInputLockedB(false), then remove and close callbacks.
	/// </summary>
	protected void OnDismissD()
	{
		base.OnDestroy();
		if (m_ExitReason == PopupExitReason.Close && m_OnFriendRemove != null)
		{
			ScreenManager.SetInputLockedB(false);
			m_OnFriendRemove(m_TargetUserId, m_TargetUserName);
		}
		if (m_OnClose != null)
		{
			m_OnClose();
		}
	}

	public void EnterWithSound0Loop()
	{
		SoundManager.PlaySE(0u, true);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	public void EnterWithSound7LoopA()
	{
		SoundManager.PlaySE(7u, true);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	/// <summary>
	/// Enter exit; SetInputLockedC(false) runs before the remove callback.
	/// </summary>
	protected void OnDismissE()
	{
		base.OnDestroy();
		if (m_ExitReason == PopupExitReason.Enter && m_OnFriendRemove != null)
		{
			ScreenManager.SetInputLockedC(false);
			m_OnFriendRemove(m_TargetUserId, m_TargetUserName);
		}
		if (m_OnClose != null)
		{
			m_OnClose();
		}
	}

	public void CloseWithSound0Loop()
	{
		SoundManager.PlaySE(0u, true);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	/// <summary>
	/// Whatever GetFriendType returns, both branches below leave Followed shown and NotFollow and
	/// the guard hidden. The object is deactivated and Open gets EnterWithSound7, which records
	/// Enter.
	/// </summary>
	public void ShowResultC(string a_bg, UserSummaryResponse a_data, Sprite a_thumSprite, Action<uint, string> a_onFriendRemove, Action a_close = null)
	{
		m_TargetUserId = a_data.GetUserIdValue();
		m_TargetUserName = a_data.UserName;
		m_CardThum.Init(a_thumSprite, false, UserSession.GetCardRarity(a_data.CardId), a_data.CardId, 0u, 1, null, 0, 1, null);
		m_OnClose = a_close;
		if (a_data.GetFriendType() == 0)
		{
			m_FriendTypeImg.gameObject.SetActive(false);
		}
		else
		{
			string a_name = TextKeys2.GetDisplayFollowLabel(a_data.GetFriendTypeCopy());
			ImageHelper.SetAtlasSprite(m_FriendTypeImg, m_CommonUIAtlas, a_name, true);
		}
		if (a_data.FriendType != 0 && a_data.GetFriendTypeCopy() != 8)
		{
			m_NotFollowObj.SetActive(false);
			m_FollowedObj.SetActive(true);
			m_TouchBackGuard.SetActive(false);
		}
		else
		{
			m_FollowedObj.SetActive(true);
			m_TouchBackGuard.SetActive(false);
			m_NotFollowObj.SetActive(false);
		}
		m_UserNameLbl.text = a_data.UserName;
		m_UserLevelLbl.text = a_data.GetUserLevelCount().ToString();
		m_LastLoginLbl.text = a_data.GetLastLoginTextValue();
		m_OnFriendRemove = a_onFriendRemove;
		base.gameObject.SetActive(false);
		Open(a_bg, new Action(EnterWithSound7));
	}

	public void CloseWithSound3B()
	{
		SoundManager.PlaySE(3u, false);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	public void CloseWithSound1Loop()
	{
		SoundManager.PlaySE(1u, true);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	/// <summary>
	/// Close exit; SetInputLockedD receives true before the remove callback.
	/// </summary>
	protected void OnDismissF()
	{
		base.OnDestroy();
		if (m_ExitReason == PopupExitReason.Close && m_OnFriendRemove != null)
		{
			ScreenManager.SetInputLockedD(true);
			m_OnFriendRemove(m_TargetUserId, m_TargetUserName);
		}
		if (m_OnClose != null)
		{
			m_OnClose();
		}
	}

	/// <summary>
	/// Two calls go to different overloads. The two-argument Open at the end can't bind to this
	/// five-parameter overload, whose only optional parameter is a_close, so it resolves to another
	/// Open(string, Action) and does not recurse.
	/// </summary>
	public void Open(string a_bg, UserSummaryResponse a_data, Sprite a_thumSprite, Action<uint, string> a_onFriendRemove, Action a_close = null)
	{
		m_TargetUserId = a_data.UserId;
		m_TargetUserName = a_data.UserName;
		m_CardThum.Init(a_thumSprite, false, UserSession.GetCardRarity(a_data.CardId), a_data.CardId, 0u, 0, null, 1, 0, null);
		m_OnClose = a_close;
		if (a_data.FriendType == 0)
		{
			m_FriendTypeImg.gameObject.SetActive(false);
		}
		else
		{
			string a_name = TextKeys2.GetDisplayFollowLabel(a_data.FriendType);
			// Unlike most show variants, the last SetAtlasSprite argument here is false.
			ImageHelper.SetAtlasSprite(m_FriendTypeImg, m_CommonUIAtlas, a_name, false);
		}
		// A friend type of 1 or 3 shows Followed and the guard; any other value, for example 2,
		// shows only NotFollow.
		if (a_data.FriendType != 1 && a_data.FriendType != 3)
		{
			m_NotFollowObj.SetActive(true);
			m_FollowedObj.SetActive(false);
			m_TouchBackGuard.SetActive(false);
		}
		else
		{
			m_FollowedObj.SetActive(true);
			m_TouchBackGuard.SetActive(true);
			m_NotFollowObj.SetActive(false);
		}
		m_UserNameLbl.text = a_data.UserName;
		m_UserLevelLbl.text = a_data.UserLevel.ToString();
		m_LastLoginLbl.text = a_data.LastLoginText;
		m_OnFriendRemove = a_onFriendRemove;
		base.gameObject.SetActive(true);
		// ClosePopup becomes the handler; it plays sound 6 and records Close.
		Open(a_bg, new Action(ClosePopup));
	}

	/// <summary>
	/// Open handler for ShowResultC and ShowResultG; it plays sound 7 and records Enter.
	/// </summary>
	public void EnterWithSound7()
	{
		SoundManager.PlaySE(7u, false);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	public void CloseWithSound5A()
	{
		SoundManager.PlaySE(5u, false);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	public void EnterWithSound2Loop()
	{
		SoundManager.PlaySE(2u, true);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	public void CloseWithSound6LoopA()
	{
		SoundManager.PlaySE(6u, true);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	public void EnterWithSound0LoopB()
	{
		SoundManager.PlaySE(0u, true);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	/// <summary>
	/// Matches CloseWithSound3A: sound 3 with false, exit reason Close.
	/// </summary>
	public void OnClickNo()
	{
		SoundManager.PlaySE(3u, false);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	public void EnterWithSound8A()
	{
		SoundManager.PlaySE(8u, false);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	/// <summary>
	/// Close exit; InputLocked is set true before the remove callback runs.
	/// </summary>
	protected void OnDismissG()
	{
		base.OnDestroy();
		if (m_ExitReason == PopupExitReason.Close && m_OnFriendRemove != null)
		{
			ScreenManager.InputLocked = true;
			m_OnFriendRemove(m_TargetUserId, m_TargetUserName);
		}
		if (m_OnClose != null)
		{
			m_OnClose();
		}
	}

	public void CloseWithSound8Loop()
	{
		SoundManager.PlaySE(8u, true);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	/// <summary>
	/// Unity lifecycle override. After base.OnDestroy, an Enter exit such as OnFollow sets
	/// InputLocked true and calls the remove callback with the saved id and name, and then the
	/// close callback runs. A Close exit, or no handler at all, skips the remove step.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (m_ExitReason == PopupExitReason.Enter && m_OnFriendRemove != null)
		{
			ScreenManager.InputLocked = true;
			m_OnFriendRemove(m_TargetUserId, m_TargetUserName);
		}
		if (m_OnClose != null)
		{
			m_OnClose();
		}
	}

	public void EnterWithSound7LoopB()
	{
		SoundManager.PlaySE(7u, true);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	public void EnterWithSound8B()
	{
		SoundManager.PlaySE(8u, false);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	public void CloseWithSound6LoopB()
	{
		SoundManager.PlaySE(6u, true);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	public void CloseWithSound7C()
	{
		SoundManager.PlaySE(7u, false);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	public void EnterWithSound7LoopC()
	{
		SoundManager.PlaySE(7u, true);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	/// <summary>
	/// Identical in effect to OnDestroy: Enter exit, InputLocked true, then the remove and close
	/// callbacks.
	/// </summary>
	protected void OnDismissH()
	{
		base.OnDestroy();
		if (m_ExitReason == PopupExitReason.Enter && m_OnFriendRemove != null)
		{
			ScreenManager.InputLocked = true;
			m_OnFriendRemove(m_TargetUserId, m_TargetUserName);
		}
		if (m_OnClose != null)
		{
			m_OnClose();
		}
	}

	public void EnterWithSound3B()
	{
		SoundManager.PlaySE(3u, false);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	/// <summary>
	/// If GetFriendTypeCopy is nonzero and FriendType isn't 7, both follow objects show with the
	/// guard off. Otherwise Followed hides and the guard and NotFollow show. Open gets
	/// CloseWithSound6LoopC.
	/// </summary>
	public void ShowResultD(string a_bg, UserSummaryResponse a_data, Sprite a_thumSprite, Action<uint, string> a_onFriendRemove, Action a_close = null)
	{
		m_TargetUserId = a_data.GetUserIdValue();
		m_TargetUserName = a_data.UserName;
		m_CardThum.Init(a_thumSprite, false, UserSession.GetCardRarity(a_data.GetCardIdRaw()), a_data.GetCardIdCopy(), 0u, 0, null, 1, 0, null);
		m_OnClose = a_close;
		if (a_data.GetFriendTypeCopy() == 0)
		{
			m_FriendTypeImg.gameObject.SetActive(false);
		}
		else
		{
			string a_name = TextKeys2.GetDisplayFollowLabel(a_data.GetFriendTypeCopy());
			ImageHelper.SetAtlasSprite(m_FriendTypeImg, m_CommonUIAtlas, a_name, true);
		}
		if (a_data.GetFriendTypeCopy() != 0 && a_data.FriendType != 7)
		{
			m_NotFollowObj.SetActive(true);
			m_FollowedObj.SetActive(true);
			m_TouchBackGuard.SetActive(false);
		}
		else
		{
			m_FollowedObj.SetActive(false);
			m_TouchBackGuard.SetActive(true);
			m_NotFollowObj.SetActive(true);
		}
		m_UserNameLbl.text = a_data.UserName;
		m_UserLevelLbl.text = a_data.GetUserLevelCount().ToString();
		m_LastLoginLbl.text = a_data.LastLoginText;
		m_OnFriendRemove = a_onFriendRemove;
		base.gameObject.SetActive(true);
		Open(a_bg, new Action(CloseWithSound6LoopC));
	}

	/// <summary>
	/// Init receives true and 1u here. A nonzero GetFriendType with GetFriendTypeCopy not 4 leaves
	/// only the guard visible; otherwise all three objects show. The object is deactivated, and
	/// Open gets CloseWithSound3A.
	/// </summary>
	public void ShowResultE(string a_bg, UserSummaryResponse a_data, Sprite a_thumSprite, Action<uint, string> a_onFriendRemove, Action a_close = null)
	{
		m_TargetUserId = a_data.GetUserIdCopy();
		m_TargetUserName = a_data.UserName;
		m_CardThum.Init(a_thumSprite, true, UserSession.GetCardRarity(a_data.CardId), a_data.CardId, 1u, 1, null, 1, 0, null);
		m_OnClose = a_close;
		if (a_data.GetFriendTypeCopy() == 0)
		{
			m_FriendTypeImg.gameObject.SetActive(false);
		}
		else
		{
			string a_name = TextKeys2.GetDisplayFollowLabel(a_data.FriendType);
			ImageHelper.SetAtlasSprite(m_FriendTypeImg, m_CommonUIAtlas, a_name, true);
		}
		if (a_data.GetFriendType() != 0 && a_data.GetFriendTypeCopy() != 4)
		{
			m_NotFollowObj.SetActive(false);
			m_FollowedObj.SetActive(false);
			m_TouchBackGuard.SetActive(true);
		}
		else
		{
			m_FollowedObj.SetActive(true);
			m_TouchBackGuard.SetActive(true);
			m_NotFollowObj.SetActive(true);
		}
		m_UserNameLbl.text = a_data.UserName;
		m_UserLevelLbl.text = a_data.GetUserLevelText().ToString();
		m_LastLoginLbl.text = a_data.GetLastLoginTextValue();
		m_OnFriendRemove = a_onFriendRemove;
		base.gameObject.SetActive(false);
		Open(a_bg, new Action(CloseWithSound3A));
	}

	/// <summary>
	/// Open handler for ShowResultD: sound 6 with true, exit reason Close.
	/// </summary>
	public void CloseWithSound6LoopC()
	{
		SoundManager.PlaySE(6u, true);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	public void CloseWithSound4Loop()
	{
		SoundManager.PlaySE(4u, true);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	public void EnterWithSound7B()
	{
		SoundManager.PlaySE(7u, false);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	/// <summary>
	/// Open handler for ShowResultF; it records Enter after sound 5.
	/// </summary>
	public void EnterWithSound5B()
	{
		SoundManager.PlaySE(5u, false);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	public void EnterWithSound6()
	{
		SoundManager.PlaySE(6u, false);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	/// <summary>
	/// Close exit; SetInputLockedD(false) runs before the remove callback.
	/// </summary>
	protected void OnDismissI()
	{
		base.OnDestroy();
		if (m_ExitReason == PopupExitReason.Close && m_OnFriendRemove != null)
		{
			ScreenManager.SetInputLockedD(false);
			m_OnFriendRemove(m_TargetUserId, m_TargetUserName);
		}
		if (m_OnClose != null)
		{
			m_OnClose();
		}
	}

	/// <summary>
	/// The matching case hides NotFollow and shows Followed and the guard. The else case, for
	/// example friend type 0, leaves only the guard shown. The object is deactivated and Open gets
	/// EnterWithSound5B.
	/// </summary>
	public void ShowResultF(string a_bg, UserSummaryResponse a_data, Sprite a_thumSprite, Action<uint, string> a_onFriendRemove, Action a_close = null)
	{
		m_TargetUserId = a_data.GetUserIdValue();
		m_TargetUserName = a_data.UserName;
		m_CardThum.Init(a_thumSprite, true, UserSession.GetCardRarity(a_data.GetCardIdValue()), a_data.GetCardIdSource(), 1u, 0, null, 0, 1, null);
		m_OnClose = a_close;
		if (a_data.FriendType == 0)
		{
			m_FriendTypeImg.gameObject.SetActive(false);
		}
		else
		{
			string a_name = TextKeys2.GetDisplayFollowLabel(a_data.FriendType);
			ImageHelper.SetAtlasSprite(m_FriendTypeImg, m_CommonUIAtlas, a_name, true);
		}
		if (a_data.GetFriendType() != 0 && a_data.GetFriendTypeCopy() != 3)
		{
			m_NotFollowObj.SetActive(false);
			m_FollowedObj.SetActive(true);
			m_TouchBackGuard.SetActive(true);
		}
		else
		{
			m_FollowedObj.SetActive(false);
			m_TouchBackGuard.SetActive(true);
			m_NotFollowObj.SetActive(false);
		}
		m_UserNameLbl.text = a_data.UserName;
		m_UserLevelLbl.text = a_data.GetUserLevelValue().ToString();
		m_LastLoginLbl.text = a_data.GetLastLoginTextSource();
		m_OnFriendRemove = a_onFriendRemove;
		base.gameObject.SetActive(false);
		Open(a_bg, new Action(EnterWithSound5B));
	}

	/// <summary>
	/// Whatever FriendType and GetFriendType return, both branches show NotFollow and the guard and
	/// hide Followed. The object is deactivated and Open gets EnterWithSound7.
	/// </summary>
	public void ShowResultG(string a_bg, UserSummaryResponse a_data, Sprite a_thumSprite, Action<uint, string> a_onFriendRemove, Action a_close = null)
	{
		m_TargetUserId = a_data.GetUserIdCopy();
		m_TargetUserName = a_data.UserName;
		m_CardThum.Init(a_thumSprite, true, UserSession.GetCardRarity(a_data.GetCardIdSource()), a_data.GetCardIdValue(), 1u, 1, null, 1, 0, null);
		m_OnClose = a_close;
		if (a_data.GetFriendTypeCopy() == 0)
		{
			m_FriendTypeImg.gameObject.SetActive(false);
		}
		else
		{
			string a_name = TextKeys2.GetDisplayFollowLabel(a_data.GetFriendTypeCopy());
			ImageHelper.SetAtlasSprite(m_FriendTypeImg, m_CommonUIAtlas, a_name, true);
		}
		if (a_data.FriendType != 0 && a_data.GetFriendType() != 7)
		{
			m_NotFollowObj.SetActive(true);
			m_FollowedObj.SetActive(false);
			m_TouchBackGuard.SetActive(true);
		}
		else
		{
			m_FollowedObj.SetActive(false);
			m_TouchBackGuard.SetActive(true);
			m_NotFollowObj.SetActive(true);
		}
		m_UserNameLbl.text = a_data.UserName;
		m_UserLevelLbl.text = a_data.GetUserLevelCount().ToString();
		m_LastLoginLbl.text = a_data.GetLastLoginTextCopy();
		m_OnFriendRemove = a_onFriendRemove;
		base.gameObject.SetActive(false);
		Open(a_bg, new Action(EnterWithSound7));
	}

	/// <summary>
	/// Enter exit; SetInputLockedA(true) runs before the remove callback.
	/// </summary>
	protected void OnDismissJ()
	{
		base.OnDestroy();
		if (m_ExitReason == PopupExitReason.Enter && m_OnFriendRemove != null)
		{
			ScreenManager.SetInputLockedA(true);
			m_OnFriendRemove(m_TargetUserId, m_TargetUserName);
		}
		if (m_OnClose != null)
		{
			m_OnClose();
		}
	}

	public void EnterWithSound8Loop()
	{
		SoundManager.PlaySE(8u, true);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	/// <summary>
	/// A nonzero GetFriendTypeCopy other than 2 hides all three follow objects. A value of 0 or 2
	/// shows Followed and NotFollow with the guard off. The badge flag is false and the object
	/// stays active.
	/// </summary>
	public void ShowResultH(string a_bg, UserSummaryResponse a_data, Sprite a_thumSprite, Action<uint, string> a_onFriendRemove, Action a_close = null)
	{
		m_TargetUserId = a_data.UserId;
		m_TargetUserName = a_data.UserName;
		m_CardThum.Init(a_thumSprite, true, UserSession.GetCardRarity(a_data.GetCardIdRaw()), a_data.GetCardIdCopy(), 0u, 0, null, 0, 1, null);
		m_OnClose = a_close;
		if (a_data.GetFriendType() == 0)
		{
			m_FriendTypeImg.gameObject.SetActive(false);
		}
		else
		{
			string a_name = TextKeys2.GetDisplayFollowLabel(a_data.FriendType);
			ImageHelper.SetAtlasSprite(m_FriendTypeImg, m_CommonUIAtlas, a_name, false);
		}
		if (a_data.GetFriendTypeCopy() != 0 && a_data.GetFriendTypeCopy() != 2)
		{
			m_NotFollowObj.SetActive(false);
			m_FollowedObj.SetActive(false);
			m_TouchBackGuard.SetActive(false);
		}
		else
		{
			m_FollowedObj.SetActive(true);
			m_TouchBackGuard.SetActive(false);
			m_NotFollowObj.SetActive(true);
		}
		m_UserNameLbl.text = a_data.UserName;
		m_UserLevelLbl.text = a_data.UserLevel.ToString();
		m_LastLoginLbl.text = a_data.GetLastLoginTextValue();
		m_OnFriendRemove = a_onFriendRemove;
		base.gameObject.SetActive(true);
		Open(a_bg, new Action(CloseWithSound3A));
	}

	/// <summary>
	/// Plays sound 2 and records Enter, so teardown methods that test Enter pass the saved user to
	/// the remove callback.
	/// </summary>
	public void OnFollow()
	{
		SoundManager.PlaySE(2u, false);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	public void CloseWithSound5B()
	{
		SoundManager.PlaySE(5u, false);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	/// <summary>
	/// Handler given to Open by the five-argument Open overload.
	/// </summary>
	public void ClosePopup()
	{
		SoundManager.PlaySE(6u, false);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	public void EnterWithSound1()
	{
		SoundManager.PlaySE(1u, false);
		m_ExitReason = PopupExitReason.Enter;
		Close();
	}

	/// <summary>
	/// Enter exit; SetInputLockedC(true) runs before the remove callback.
	/// </summary>
	protected void OnDismissK()
	{
		base.OnDestroy();
		if (m_ExitReason == PopupExitReason.Enter && m_OnFriendRemove != null)
		{
			ScreenManager.SetInputLockedC(true);
			m_OnFriendRemove(m_TargetUserId, m_TargetUserName);
		}
		if (m_OnClose != null)
		{
			m_OnClose();
		}
	}

	/// <summary>
	/// Enter exit; SetInputLockedD(false) runs before the remove callback.
	/// </summary>
	protected void OnDismissL()
	{
		base.OnDestroy();
		if (m_ExitReason == PopupExitReason.Enter && m_OnFriendRemove != null)
		{
			ScreenManager.SetInputLockedD(false);
			m_OnFriendRemove(m_TargetUserId, m_TargetUserName);
		}
		if (m_OnClose != null)
		{
			m_OnClose();
		}
	}

	/// <summary>
	/// The condition reduces to GetFriendType() != 0. Nonzero shows both follow objects with the
	/// guard off; zero shows all three. Open gets CloseWithSound2.
	/// </summary>
	public void ShowResultI(string a_bg, UserSummaryResponse a_data, Sprite a_thumSprite, Action<uint, string> a_onFriendRemove, Action a_close = null)
	{
		m_TargetUserId = a_data.GetUserIdValue();
		m_TargetUserName = a_data.UserName;
		m_CardThum.Init(a_thumSprite, true, UserSession.GetCardRarity(a_data.GetCardIdCopy()), a_data.GetCardIdSource(), 1u, 1, null, 0, 0, null);
		m_OnClose = a_close;
		if (a_data.GetFriendTypeCopy() == 0)
		{
			m_FriendTypeImg.gameObject.SetActive(false);
		}
		else
		{
			string a_name = TextKeys2.GetDisplayFollowLabel(a_data.GetFriendTypeCopy());
			ImageHelper.SetAtlasSprite(m_FriendTypeImg, m_CommonUIAtlas, a_name, false);
		}
		if (a_data.GetFriendType() != 0 && a_data.GetFriendType() != 0)
		{
			m_NotFollowObj.SetActive(true);
			m_FollowedObj.SetActive(true);
			m_TouchBackGuard.SetActive(false);
		}
		else
		{
			m_FollowedObj.SetActive(true);
			m_TouchBackGuard.SetActive(true);
			m_NotFollowObj.SetActive(true);
		}
		m_UserNameLbl.text = a_data.UserName;
		m_UserLevelLbl.text = a_data.GetUserLevelCopy().ToString();
		m_LastLoginLbl.text = a_data.GetLastLoginTextCopy();
		m_OnFriendRemove = a_onFriendRemove;
		base.gameObject.SetActive(true);
		Open(a_bg, new Action(CloseWithSound2));
	}

	public void CloseWithSound2Loop()
	{
		SoundManager.PlaySE(2u, true);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	/// <summary>
	/// Open handler for ShowResultI: sound 2 with false, exit reason Close.
	/// </summary>
	public void CloseWithSound2()
	{
		SoundManager.PlaySE(2u, false);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	public void CloseWithSound6LoopD()
	{
		SoundManager.PlaySE(6u, true);
		m_ExitReason = PopupExitReason.Close;
		Close();
	}

	/// <summary>
	/// Enter exit; InputLocked is set false, as in OnDismissA, before the remove callback, and the
	/// close callback runs last.
	/// </summary>
	protected void OnDismissM()
	{
		base.OnDestroy();
		if (m_ExitReason == PopupExitReason.Enter && m_OnFriendRemove != null)
		{
			ScreenManager.InputLocked = false;
			m_OnFriendRemove(m_TargetUserId, m_TargetUserName);
		}
		if (m_OnClose != null)
		{
			m_OnClose();
		}
	}
}
