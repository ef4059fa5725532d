/*
 * Shows a help popup whose body is a built-in web view. Open titles the popup from a localized
 * key, picks a help host for the current build environment, places the web view between two anchor
 * rectangles, and loads the help path on that host. OnClose closes the popup and deletes the web
 * view.
 */
using System;
using Elnotec;
using UnityEngine;

// Helpのポップアップ
public class PopupOptionHelp : PopupBase
{
	private const string HELP_PAHT = "/webview/help/";
	private const string HELP_KEY = "option_help_title";

	/// <summary>
	/// The localPosition of this rectangle is the web view's top-left corner, and m_rctRightBottom
	/// gives the opposite corner.
	/// </summary>
	[SerializeField]
	[Header("--TopLeft")]
	private RectTransform m_rctTopLeft;

	[SerializeField]
	[Header("--RightBottom")]
	private RectTransform m_rctRightBottom;

	public void OnClose()
	{
		Close();
		WebviewManager.Instance.Delete();
	}

	public void Open()
	{
		// OnClose is passed as this popup's close callback.
		Open(TextLocalizer.GetText(HELP_KEY, string.Empty), new Action(OnClose));

		string helpDomain = this.GetHelpDomain();
		// Any environment outside the switch gives an empty host, so the popup closes at once and
		// loads nothing.
		if (string.IsNullOrEmpty(helpDomain))
		{
			this.OnClose();
			return;
		}

		// webviewManagerを呼び出す
		WebviewManager.Instance.CreateBuiltIn(this.m_rctTopLeft.localPosition, this.m_rctRightBottom.localPosition, TextLocalizer.GetText(HELP_KEY, string.Empty), null, null);

		// ヘルページへ
		WebviewManager.Instance.DirectLoadUrl(helpDomain + HELP_PAHT);
	}

	/// <summary>
	/// Hosts have no trailing slash, because Open appends a path that starts with one.
	/// </summary>
	public string GetHelpDomain()
	{
		switch (UserSession.CurrentEnvironment)
		{
		// 開発
		case BuildEnvironment.Develop:
			return "https://dev-cdn.game-help.example";

		case BuildEnvironment.Dev_Stg:
			return "https://dev2-cdn.game-help.example";

		case BuildEnvironment.Dev_Stg2:
			return "https://devstable-cdn.game-help.example";

		case BuildEnvironment.Staging:
			return "https://stg-cdn.game-help.example";

		// 本番
		case BuildEnvironment.Release:
			return "https://cdn.game-help.example";

		case BuildEnvironment.InReview:
			return "https://appreview-cdn.game-help.example";

		case BuildEnvironment.Check_Script:
			return "https://devchscript-cdn.game-help.example";

		case BuildEnvironment.Check_Kassen:
			return "https://devchfixed-cdn.game-help.example";

		default:
			return string.Empty;
		}
	}
}
