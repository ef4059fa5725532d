/*
 * Builds the credit screen by splitting the localized staff roll into sections separated by blank
 * lines. Each section is parsed into columns, shown by a cloned CreditItem and stacked downward
 * below the header, and the scroll content height is set to fit them. Going back fades out and
 * loads the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// オプションクレジット画面.
/// </summary>
public class OptionCredit : BaseMenu {
	private const string TitleKey = "option_credit_title";
	private const string StaffCreditKey = "option_credit_staffcredit";
	private const string StaffRollKey = "option_credit_staffroll";
	private const string SectionDelimiter = "\n\n";
	private const string SeparationKey = "option_credit_separation";
	private const float ItemSpacing = 22f;

	[SerializeField]
	[Header("--スクロールContent")]
	private RectTransform m_Content;
	[SerializeField]
	[Header("--クレジットタイトル")]
	private Text m_Title;
	[SerializeField]
	private CreditItem m_ItemOrigin;
	[Header("--クレジットヘッダ")]
	[SerializeField]
	private RectTransform m_Header;
	[SerializeField]
	private GameObject m_ScrollObj;

	public override void Init( Dictionary<string,object> ssdBodyData) { 
		base.Init(ssdBodyData);

		CommonUI.ShowHome();
		CommonUI.Show (CommonUI.PageKind.Story);
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(TitleKey, string.Empty));

		CommonUI.HideFooter();
		string[] strList = TextLocalizer.GetText(StaffRollKey, string.Empty).Split(new string[]{SectionDelimiter}, System.StringSplitOptions.RemoveEmptyEntries);
		// Items start directly below the header, so layout runs in negative y from the header's
		// height.
		float pos_y = -m_Header.sizeDelta.y;
		string separation = TextLocalizer.GetText(SeparationKey, string.Empty);
		for(int i = 0, max = strList.Length; i < max; i++){
			ColumnTextParser data = new ColumnTextParser();
			data.SplitLinesByDelimiter(strList[i], separation);
			CreditItem item = Instantiate<CreditItem>(m_ItemOrigin, m_Content);
			NumberFormatter.MPFFCEIEDFB(item.transform);
			item.Set(data);
			item.gameObject.transform.localPosition = new Vector3(item.gameObject.transform.localPosition.x, pos_y, item.gameObject.transform.localPosition.z);
			// Example: with header height 100 and item heights 200 and 150, the items sit at -100
			// and -322, and pos_y ends at -494.
			pos_y -= item.TotalHeight + ItemSpacing;
		}
		
		// Adding the spacing back drops the trailing gap: -(-494 + 22) = 472, the bottom of the
		// last item.
		m_Content.sizeDelta = new Vector2(m_Content.sizeDelta.x, -(pos_y + ItemSpacing));

		ScreenManager.FadeIn(() =>
		{
			// The tutorial runs only once the fade-in completes.
			TutorialManager.TutorialProcessRun(new object[]{ m_ScrollObj });
		});
	}

	protected override void OnBack() {
		base.OnBack();

		ScreenManager.FNOHEOJKIOF = true;

		ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true));
	}
}
