/*
 * Runs a form popup that collects a user name, a nickname and a birth month and day, and hands
 * them to a caller-supplied callback. Open stores the callback, clears the name fields and
 * disables the OK button. Each edit runs OnValueChanged, which re-enables OK only while both
 * trimmed names fit their length bounds. OnEnter validates the birthday and, on success, sets
 * state to Enter before Close. OnDestroy reads that shared state and calls the callback only after
 * a successful Enter.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


/// <summary>
/// ユーザー名入力ポップアップ
/// </summary>
public class PopupUserRegist : PopupBase
{
    /// <summary>
    /// How the popup was left; OnDestroy delivers values only for Enter.
    /// </summary>
    enum RegistrationResult
    {
        Close,
        Enter
    };

    /// <summary>
    /// Starts as Close, so a popup destroyed without a successful OK sends nothing.
    /// </summary>
    RegistrationResult state = RegistrationResult.Close;
	///名前、ニックネーム、誕生日の値を返してくれるコールバック
	private Action<string, string, string> m_Callback = null;

	[SerializeField] private InputField m_UserNameInputField = null;
	[SerializeField] private InputField m_NickNameInputField = null;
	[SerializeField] private InputField m_BirthDayMonthInputField = null;
	[SerializeField] private InputField m_BirthDayDayInputField = null;
	[SerializeField] private Image m_OkBtnImg = null;
	[SerializeField] private Text m_OkLbl = null;
	[SerializeField] private Button m_OkBtnComponent = null;
	[SerializeField] private UnityUIAtlas m_CommonUIAtlas = null;

	private readonly Color32 ACTIVE_TEXT_COLOR = new Color32(60, 60, 60, 255);
	private readonly Color32 INACTIVE_TEXT_COLOR = new Color32(180, 180, 180, 255);

	/// <summary>
	/// Inclusive bounds on trimmed name lengths, checked in OnValueChanged.
	/// </summary>
	private const int USER_NAME_NG_COUNT_MIN = 1;
	private const int USER_NAME_NG_COUNT_MAX = 10;

	private const int NICK_NAME_NG_COUNT_MIN = 2;
	private const int NICK_NAME_NG_COUNT_MAX = 10;

	/// <summary>
	/// Sprite names looked up in m_CommonUIAtlas by MidleBlueBtnActiveChange.
	/// </summary>
	private const string m_StrBthCommonDisable = "com_btn_m_off_white";
	private const string m_StrBthCommonEnable = "com_btn_m_gray";

	/// <summary>
	/// Filled with the parsed month and day when CheckBirthday rejects them.
	/// </summary>
	private const string BIRTH_DAY_ERROR2_FORMAT = "{0}月{1}日は存在しない日付です。";
	private const string BIRTH_DAY_ERROR_TITLE = "注意";

	/// <summary>
	/// 閉じるボタンを押した時
	/// </summary>
	public void ClosePopup()
	{
		SoundManager.PlaySE( (int)SoundResourceManager.SoundName.SE_CMN_BTN_C );
		state = RegistrationResult.Close;
		Close();
	}

	/// <summary>
	/// 入力中に誕生日表示欄を変更した時
	/// </summary>
	public void BirthDayMonthValueChanged()
	{
		// The text is passed through UserSession.MHGJFJHBHPD with a space and written back; the
		// trimmed copy is used only for the numeric test.
		string replacedText = UserSession.MHGJFJHBHPD(m_BirthDayMonthInputField.text, " ");
		m_BirthDayMonthInputField.text = replacedText;
		replacedText = replacedText.Trim();

		if(replacedText.Length != 0)
		{
			int birthDayMonthRes = 0;
			if(!int.TryParse(replacedText,out birthDayMonthRes))
			{
				// A non-numeric entry clears the field, while an empty one is kept and later
				// replaced by today's month.
				m_BirthDayMonthInputField.text = null;
			}
		}

		// Birthday edits also refresh the OK button state.
		OnValueChanged();
	}

	/// <summary>
	/// 入力中に誕生日表示欄を変更した時
	/// </summary>
	public void BirthDayDayValueChanged()
	{
		string replacedText = UserSession.MHGJFJHBHPD(m_BirthDayDayInputField.text, " ");
		m_BirthDayDayInputField.text = replacedText;
		replacedText = replacedText.Trim();

		if(replacedText.Length != 0)
		{
			int birthDayMonthRes = 0;
			if(!int.TryParse(replacedText,out birthDayMonthRes))
			{
				m_BirthDayDayInputField.text = null;
			}
		}

		OnValueChanged();
	}

	/// <summary>
	/// 入力中
	/// </summary>
	public void OnValueChanged()
	{
		// When both name fields are empty the texts are not rewritten and the button is disabled.
		if(!string.IsNullOrEmpty(m_UserNameInputField.text) || !string.IsNullOrEmpty(m_NickNameInputField.text))
		{
			string replacedText = UserSession.MHGJFJHBHPD(m_UserNameInputField.text, " ");
			string replacedNicknameText = UserSession.MHGJFJHBHPD(m_NickNameInputField.text, " ");
			m_UserNameInputField.text = replacedText;
			m_NickNameInputField.text = replacedNicknameText;
			replacedText = replacedText.Trim();
			replacedNicknameText = replacedNicknameText.Trim();

			// Example: name "  ab " trims to length 2, within 1..10, but nickname "a" has length
			// 1, below 2, so OK stays disabled.
			if(replacedText.Length != 0 && replacedNicknameText.Length != 0 && replacedText.Length >= USER_NAME_NG_COUNT_MIN && replacedText.Length <= USER_NAME_NG_COUNT_MAX && replacedNicknameText.Length >= NICK_NAME_NG_COUNT_MIN && replacedNicknameText.Length <= NICK_NAME_NG_COUNT_MAX)
			{
				MidleBlueBtnActiveChange(true);
				return;
			}
		}

		MidleBlueBtnActiveChange(false);
	}

	// the same opening under the names the other openers use
	public void ShowRegistrationPopup(string message, Action<string, string, string> callback) { Open(message, callback); }
	/// <summary>
	/// Each of these openers behaves exactly like Open.
	/// </summary>
	public void ShowEventPopup(string message, Action<string, string, string> callback) { Open(message, callback); }
	public void ShowUnionPopup(string message, Action<string, string, string> callback) { Open(message, callback); }
	public void ShowHiddenPopup(string message, Action<string, string, string> callback) { Open(message, callback); }
	public void ShowDefaultPopup(string message, Action<string, string, string> callback) { Open(message, callback); }

	public void Open(string message, Action<string, string, string> callback)
	{
		// A null callback keeps any callback stored by an earlier Open.
		if(callback != null)
		{
			m_Callback = callback;
		}
		// Only the name fields are cleared; birthday fields keep their previous text.
		m_UserNameInputField.text = string.Empty;
		m_NickNameInputField.text = string.Empty;
		MidleBlueBtnActiveChange(false);

		gameObject.SetActive(true);
		// The base receives no callback; results are delivered from OnDestroy instead.
		base.Open(message, null);
	}

	/// <summary>
	/// 入力終了時(OK押下時)
	/// </summary>
	public void OnEnter()
	{
		SoundManager.PlaySE( (int)SoundResourceManager.SoundName.SE_CMN_BTN_B );
		// Trimmed text is written back first, so a failed birthday check leaves the popup open
		// showing trimmed names.
		m_UserNameInputField.text = m_UserNameInputField.text.Trim();
		m_NickNameInputField.text = m_NickNameInputField.text.Trim();
		if(!CheckBirthday())
		{
			return;
		}

		state = RegistrationResult.Enter;
		Close();
	}

	private void MidleBlueBtnActiveChange(bool flag)
	{
		if(flag)
		{
			ImageHelper.SetAtlasSprite(m_OkBtnImg, m_CommonUIAtlas.GetSprite(m_StrBthCommonDisable), false);
			m_OkLbl.color = ACTIVE_TEXT_COLOR;
			m_OkBtnComponent.enabled = true;
		}
		else
		{
			ImageHelper.SetAtlasSprite(m_OkBtnImg, m_CommonUIAtlas.GetSprite(m_StrBthCommonEnable), false);
			m_OkLbl.color = INACTIVE_TEXT_COLOR;
			m_OkBtnComponent.enabled = false;
		}
	}

	/// <summary>
	/// 保存時の誕生日チェック
	/// </summary>
	public bool CheckBirthday()
	{
		string monthStr = m_BirthDayMonthInputField.text.Trim();
		string dayStr   = m_BirthDayDayInputField.text.Trim();

		// Empty fields default to today's month and day, matching OnDestroy, so the checked date
		// is the one sent.
		monthStr = string.IsNullOrEmpty(monthStr) ? DateTime.Now.Month.ToString() : monthStr;
		dayStr   = string.IsNullOrEmpty(dayStr) ? DateTime.Now.Day.ToString() : dayStr;

		// 値がおかしかったらエラー
		int monthRes = 0;
		int dayRes = 0;
		if (int.TryParse(monthStr, out monthRes) && int.TryParse(dayStr, out dayRes))
		{
			// UserSession.ICHCEDFBFII receives the parsed month and day; true accepts the
			// birthday.
			if (UserSession.ICHCEDFBFII(monthRes, dayRes))
			{
				return true;
			}
		}

		// エラーメッセージの作成
		string title = BIRTH_DAY_ERROR_TITLE;
		string message = string.Format(BIRTH_DAY_ERROR2_FORMAT, monthRes, dayRes);

		// Shows the warning, then returns false so OnEnter neither sets Enter nor closes.
		PopupManager.ShowMessage(title, message, (_) => { _.Invoke(); }, null);

		return false;
	}

	/// <summary>
	/// 戻った時
	/// </summary>
	public void CancelPopup()
	{
		SoundManager.PlaySE( (int)SoundResourceManager.SoundName.SE_CMN_BTN_A );
		state = RegistrationResult.Close;
		Close();
	}

	/// <summary>
	/// 破棄された時
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();

		// Requires a stored callback and a successful OnEnter; cancel or close paths leave state
		// at Close.
		if (null != m_Callback && state == RegistrationResult.Enter)
		{
			// The ScreenManager.FNOHEOJKIOF flag is set before the values are gathered and sent.
			ScreenManager.FNOHEOJKIOF = true;
			string name = m_UserNameInputField.text.Trim();
			string nickname = m_NickNameInputField.text.Trim();
			string birthdayMonth = m_BirthDayMonthInputField.text.Trim();
			string birthdayDay = m_BirthDayDayInputField.text.Trim();

			birthdayMonth = string.IsNullOrEmpty(birthdayMonth) ? DateTime.Now.Month.ToString() : birthdayMonth;
			birthdayDay = string.IsNullOrEmpty(birthdayDay) ? DateTime.Now.Day.ToString() : birthdayDay;
			// Single digits get a leading zero: month "3" and day "7" become "03" and "07".
			birthdayMonth = birthdayMonth.Length < 2 ? "0" + birthdayMonth : birthdayMonth;
			birthdayDay = birthdayDay.Length < 2 ? "0" + birthdayDay : birthdayDay;

			// The birthday is sent as one four-character string, for example "0307".
			m_Callback(name, nickname, birthdayMonth + birthdayDay);
		}
	}
}
