/*
 * Fills a continue-confirmation popup built on the retire-confirmation flow: it opens at 0.8 scale
 * and shows the held count of UserSession.HCNICIEDCKE, plus the count after paying one when
 * affordable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupBattleContinue : PopupBattleRetireConf
{
	private int m_ContinueCost = 1;

	[HeaderAttribute("--説明テキスト2 下部テキスト")]
	[SerializeField]
	private Text m_Message2;

	public override void Open(global::System.Action onDecide, global::System.Action onCancel, global::System.Action onClose)
	{
		_Open(new Vector3(0.8f, 0.8f, 1f), onDecide, onCancel, onClose);
	}

	protected override void SetRetireText(int showWarning)
	{
		string empty = string.Empty;
		// The arrow template is chosen only when the count covers the cost; e.g. 3 held shows 3 →
		// 2, while 0 held shows just 0.
		empty = ((UserSession.HCNICIEDCKE >= m_ContinueCost) ? TextLocalizer.GetText(HelpTextKind.Menu, TextKeys.CLCOOKIHECC, "- 所持戦刻石を消費してコンティニューしますか？\n所持戦刻石：{0}個 → <color=#ff3c3c>{1}個</color>") : TextLocalizer.GetText(HelpTextKind.Menu, TextKeys.AFLMLGMGAIH, "- 所持戦刻石を消費してコンティニューしますか？\n所持戦刻石：{0}個"));
		empty = string.Format(empty, UserSession.HCNICIEDCKE.ToString(), (UserSession.HCNICIEDCKE - m_ContinueCost).ToString());
		m_Message2.text = empty;
		// A nonzero flag fills the upper text and splits both texts top and bottom.
		if (showWarning != 0)
		{
			m_Message.text = TextLocalizer.GetText(HelpTextKind.Menu, TextKeys.KBAMDKOECEO, "- 今まで獲得した下記報酬はすべて失われます。");
			m_Message.alignment = TextAnchor.UpperCenter;
			m_Message2.alignment = TextAnchor.LowerCenter;
		}
		else
		{
			m_Message.text = string.Empty;
			m_Message2.alignment = TextAnchor.MiddleCenter;
		}
	}
}
