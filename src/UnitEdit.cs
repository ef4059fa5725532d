/*
 * Runs a menu screen where one UnitEditGroup panel is moved between the page roots of a paging
 * grid as the page changes. Init either fades straight in when a "cardStatus" entry is passed, or
 * runs InitCoroutine, which loads the group, caches each page's GroupRoot and restores the saved
 * page. Flicks and direct ShiftPage calls, like back and top navigation, act only after
 * CheckUnitSave calls back. ShiftPageCoroutine fades the group out, moves and switches it to the
 * new page, then fades it back in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UnitEdit : BaseMenu
{
	[Header("--部隊情報グループ")]
	[SerializeField]
	private UnitEditGroup m_UnitGroup;

	[Header("--ページオブジェ")]
	[SerializeField]
	private PagingGrid m_UnitPage;

	[Header("--下の点々")]
	[SerializeField]
	private PagePointerSwitch m_PagePointerSwitch;

	/// <summary>
	/// One GroupRoot per page child, indexed by page number; filled once in InitCoroutine.
	/// </summary>
	private Transform[] UnitGoupRoots;

	private SceneId m_BackMenu;

	private void Update()
	{
		if (UserSession.IDKPLDODJJJ())
		{
			// A left flick advances one page and a right flick goes back one.
			switch (InputManager.GetFlickDir(0))
			{
			case SwipeInput.Direction.Left:
				ShiftPage(1);
				break;
			case SwipeInput.Direction.Right:
				ShiftPage(-1);
				break;
			default:
				break;
			}
		}
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(HelpTextKind.Menu, "unitedit_menu_title", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
		CommonUI.ShowHome();
		bool hasCardStatus = hash.ContainsKey("cardStatus");
		if (hasCardStatus)
		{
			ScreenManager.FadeIn();
		}
		else
		{
			TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.ProgressStepInfo.EditUnit);
			StartCoroutine(InitCoroutine(hash));
		}
		// The back target is read only when neither key is present, defaulting to 1 cast to
		// SceneId.
		if (!hash.ContainsKey("cardSelectBase") && !hasCardStatus)
		{
			m_BackMenu = (SceneId)ParamReader.DNEIPADMFPB(hash, "back_menu", 1);
		}
	}

	public void ShiftPage(int direction)
	{
		if (!m_UnitPage.OEMNMKNPGFD)
		{
			m_UnitGroup.CheckUnitSave(delegate
			{
				StartCoroutine(ShiftPageCoroutine(direction));
			});
		}
	}

	protected override void OnBack()
	{
		m_UnitGroup.CheckUnitSave(delegate
		{
			ScreenManager.FNOHEOJKIOF = true;
			InputManager.BackKeyEventLock(state: true);
			// Passes "unitedit" = 1 as a parameter to the menu being loaded.
			Dictionary<string, object> menuParam = new Dictionary<string, object>
			{
				{
					"unitedit",
					1
				}
			};
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(m_BackMenu, menuParam, m_BackMenu == SceneId.MainMenu);
			});
		});
	}

	protected override void OnMoveTop()
	{
		m_UnitGroup.CheckUnitSave(base.OnMoveTop);
	}

	private IEnumerator InitCoroutine(Dictionary<string, object> hash)
	{
		CardData4 cardData = ParamReader.DNEIPADMFPB<CardData4>(hash, "selected_card", null);
		yield return m_UnitGroup.Init(cardData);
		if (UnitGoupRoots == null)
		{
			UnitGoupRoots = new Transform[m_UnitPage.transform.childCount];
			// Children at or past the UserSession.CLIECHNNEFM count are hidden, e.g. five pages
			// and a count of 3 hide pages 3 and 4.
			for (int i = UnitGoupRoots.Length - 1; i >= 0; i--)
			{
				UnitGoupRoots[i] = m_UnitPage.transform.GetChild(i).Find("GroupRoot");
				if (i >= UserSession.CLIECHNNEFM.Count)
				{
					m_UnitPage.transform.GetChild(i).gameObject.SetActive(value: false);
				}
			}
		}
		// Waits one frame before the pointer and page setup.
		yield return null;
		m_PagePointerSwitch.Init();
		// The saved index, 0 if unset, selects both the grid page and the root the group is
		// parented to.
		int pageIndex = PlayerPrefsHelper.GetIntPref(PrefKey.SelectingDeckIndex, 0);
		m_UnitPage.SetPage(pageIndex);
		m_UnitGroup.transform.SetParent(UnitGoupRoots[pageIndex], worldPositionStays: false);
		m_UnitGroup.rectTransform.anchoredPosition = Vector2.zero;
		ScreenManager.FadeIn(delegate
		{
			TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.EditUnit);
		});
	}

	private IEnumerator ShiftPageCoroutine(int direction)
	{
		SoundManager.PlaySE(4u);
		// Set here and cleared only by the grid's shift-complete callback.
		ScreenManager.FNOHEOJKIOF = true;
		m_UnitPage.ShiftPage(direction, delegate
		{
			ScreenManager.FNOHEOJKIOF = false;
		});
		// Each fade takes half of m_CenteringTime, e.g. 0.4s gives 0.2s out and 0.2s in, with the
		// reparent to page FOMJGPPLANL between them.
		yield return StartCoroutine(TweenRunner.IAENOHHLJEI(m_UnitPage.m_CenteringTime / 2f, delegate(float t)
		{
			m_UnitGroup.alpha = 1f - t;
		}, null));
		m_UnitGroup.transform.SetParent(UnitGoupRoots[m_UnitPage.FOMJGPPLANL], worldPositionStays: false);
		m_UnitGroup.SwitchUnit(m_UnitPage.FOMJGPPLANL);
		yield return StartCoroutine(TweenRunner.IAENOHHLJEI(m_UnitPage.m_CenteringTime / 2f, delegate(float t)
		{
			m_UnitGroup.alpha = t;
		}, null));
	}
}
