/*
 * A popup for choosing a count between zero and a maximum with a slider or with up and down
 * buttons, showing the current value as three sprite images. Open fills in the label, icon, range
 * and starting value, then shows the popup. Either input path updates nowPerfumeNum, the button
 * states and the digit images. Confirming with OnEnter hands the final count to the caller's
 * callback after the popup closes; ClosePopup closes without calling it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

public class PopupTransferPerfumeSlider : PopupBase
{
	[SerializeField]
	private Text m_PerfumeMaxCountLbl;

	[SerializeField]
	private Text m_PerfumeMinCountLbl;

	[SerializeField]
	private Image m_PerfumeImage;

	[SerializeField]
	private Button m_CountUpButton;

	[SerializeField]
	private Button m_CountDownButton;

	[SerializeField]
	private Slider m_PerfumeSlider;

	[SerializeField]
	private Text m_PerfumeNameLbl;

	[SerializeField]
	private Image m_OneDigitImg;

	[SerializeField]
	private Image m_TwoDigitImg;

	[SerializeField]
	private Image m_ThreeDigitImg;

	private const int HOME = 0;

	private const int SETTING = 1;

	private const int DEBUG = 2;

	private const string perfumeImgStr = "skp_icon_bottle_{0}";

	private const string colorRed = "red";

	private const string colorYellow = "yellow";

	private const string colorBlue = "blue";

	private const string colorGreen = "green";

	private static readonly int maxDigitNum = 10;

	/// <summary>
	/// Replaced by the imgList passed to Open, so it must be assigned there before any digit update
	/// indexes it.
	/// </summary>
	private Sprite[] foodImagelist = new Sprite[maxDigitNum];

	[SerializeField]
	private UnityUIAtlas m_SkinShipAtlas;

	public GameObject m_CancelButton;

	private const float INTERVAL_COUNTING = 0.1f;

	private IEnumerator m_Coroutine;

	private int nowPerfumeNum;

	private int maxPerfumeNum;

	private Action<int> transferPerfumeSliderAction;

	/// <summary>
	/// Set by the count buttons so that the slider change they cause is not treated as a user drag.
	/// </summary>
	private bool isUpdated;

	/// <summary>
	/// Stays false until OpenEnd, so value changes made while the popup is being set up play no
	/// sound.
	/// </summary>
	private bool isSetValue;

	/// <summary>
	/// Stays false while PlayCoroutine is waiting, which limits the drag sound to one play per
	/// INTERVAL_COUNTING.
	/// </summary>
	private bool isSeReady;

	public override void OpenEnd()
	{
		base.OpenEnd();
		isSetValue = true;
	}

	/// <summary>
	/// Subscribed to Closed only by OnEnter, so the callback receives the count only on confirm.
	/// </summary>
	private void OnChangeAction(PopupBase popup)
	{
		transferPerfumeSliderAction(nowPerfumeNum);
	}

	/// <summary>
	/// A drag while no PlayCoroutine is pending creates and starts one. Further drags within the
	/// next 0.1 s find isSeReady false and play nothing.
	/// </summary>
	public void OnValueChanged()
	{
		nowPerfumeNum = (int)m_PerfumeSlider.value;
		UpdateButton();
		UpdateDigit();
		if (!isUpdated)
		{
			if (isSetValue)
			{
				if (m_Coroutine == null)
				{
					m_Coroutine = PlayCoroutine();
					isSeReady = true;
				}
				if (m_Coroutine != null && isSeReady)
				{
					StopCoroutine(m_Coroutine);
					StartCoroutine(m_Coroutine);
				}
			}
		}
		else
		{
			// A button press set the slider itself; clear the flag so the next real drag plays the
			// sound again.
			isUpdated = false;
		}
	}

	private void SetSliderValue(int value)
	{
		m_PerfumeSlider.value = value;
	}

	private void UpdateView(int maxValue, int nowValue)
	{
		m_PerfumeSlider.maxValue = maxValue;
		m_PerfumeSlider.value = nowValue;
	}

	private void SetMaxPerfumeNum(int maxValue)
	{
		maxPerfumeNum = maxValue;
		m_PerfumeMaxCountLbl.text = maxValue.ToString();
	}

	private void SetNowPerfumeNum(int nowValue)
	{
		nowPerfumeNum = nowValue;
		// The three values returned for positions 0, 1 and 2 are used as indexes into
		// foodImagelist.
		int onesDigit = UserSession.IMIBFONJNOD(0, nowValue);
		int tensDigit = UserSession.IMIBFONJNOD(1, nowValue);
		int hundredsDigit = UserSession.IMIBFONJNOD(2, nowValue);
		ImageHelper.SetAtlasSprite(m_OneDigitImg, foodImagelist[onesDigit], false);
		ImageHelper.SetAtlasSprite(m_TwoDigitImg, foodImagelist[tensDigit], false);
		ImageHelper.SetAtlasSprite(m_ThreeDigitImg, foodImagelist[hundredsDigit], false);
	}

	private void UpdateDigit()
	{
		int onesDigit = UserSession.IMIBFONJNOD(0, nowPerfumeNum);
		int tensDigit = UserSession.IMIBFONJNOD(1, nowPerfumeNum);
		int hundredsDigit = UserSession.IMIBFONJNOD(2, nowPerfumeNum);
		ImageHelper.SetAtlasSprite(m_OneDigitImg, foodImagelist[onesDigit], false);
		ImageHelper.SetAtlasSprite(m_TwoDigitImg, foodImagelist[tensDigit], false);
		ImageHelper.SetAtlasSprite(m_ThreeDigitImg, foodImagelist[hundredsDigit], false);
	}

	/// <summary>
	/// isUpdated is set first because SetSliderValue raises OnValueChanged, which must skip the
	/// sound this method already played.
	/// </summary>
	public void OnCountUp()
	{
		isUpdated = true;
		SoundManager.PlaySE(1u, false);
		nowPerfumeNum++;
		UpdateButton();
		SetSliderValue(nowPerfumeNum);
		UpdateDigit();
	}

	public void OnCountDown()
	{
		isUpdated = true;
		SoundManager.PlaySE(1u, false);
		nowPerfumeNum--;
		UpdateButton();
		SetSliderValue(nowPerfumeNum);
		UpdateDigit();
	}

	private void UpdateButton()
	{
		UpdateCountUpButton();
		UpdateCountDownButton();
	}

	private void UpdateCountUpButton()
	{
		// For example, with a maximum of 5 the button is enabled at 4 and disabled at 5.
		if (nowPerfumeNum + 1 <= maxPerfumeNum)
		{
			m_CountUpButton.interactable = true;
		}
		else
		{
			m_CountUpButton.interactable = false;
		}
	}

	private void UpdateCountDownButton()
	{
		// The button is disabled at 0, so the count cannot go below zero through it.
		if (nowPerfumeNum - 1 >= 0)
		{
			m_CountDownButton.interactable = true;
		}
		else
		{
			m_CountDownButton.interactable = false;
		}
	}

	public void ClosePopup()
	{
		SoundManager.PlaySE(3u, false);
		Close();
	}

	public void OnEnter()
	{
		SoundManager.PlaySE(2u, false);
		base.Closed += OnChangeAction;
		Close();
	}

	public void Open(string poupName, int imgType, int maxValue, int countValue, Sprite[] imgList, Action<int> action)
	{
		// On any close, stop the pending sound coroutine and block sound until the next OpenEnd.
		base.Closed += delegate
		{
			isSetValue = false;
			if (m_Coroutine != null)
			{
				StopCoroutine(m_Coroutine);
			}
		};
		transferPerfumeSliderAction = action;
		foodImagelist = imgList;
		string perfumeSpriteName = string.Empty;
		switch (imgType)
		{
		case 1:
			perfumeSpriteName = string.Format(perfumeImgStr, colorRed);
			m_PerfumeNameLbl.text = TextLocalizer.GetText(TextKeys.ABKPKGGOIGD, string.Empty);
			break;
		case 2:
			perfumeSpriteName = string.Format(perfumeImgStr, colorYellow);
			m_PerfumeNameLbl.text = TextLocalizer.GetText(TextKeys.JBPIFHMMPKM, string.Empty);
			break;
		case 3:
			perfumeSpriteName = string.Format(perfumeImgStr, colorBlue);
			m_PerfumeNameLbl.text = TextLocalizer.GetText(TextKeys.DLHNDODMMKO, string.Empty);
			break;
		case 4:
			perfumeSpriteName = string.Format(perfumeImgStr, colorGreen);
			m_PerfumeNameLbl.text = TextLocalizer.GetText(TextKeys.AACGDHGFJNB, string.Empty);
			break;
		}
		ImageHelper.SetAtlasSprite(m_PerfumeImage, m_SkinShipAtlas.GetSprite(perfumeSpriteName), false);
		// The maximum must be set before UpdateView, because the value change it raises calls
		// UpdateButton, which reads maxPerfumeNum.
		SetMaxPerfumeNum(maxValue);
		SetNowPerfumeNum(countValue);
		UpdateView(maxValue, countValue);
		UpdateButton();
		gameObject.SetActive(true);
		// ClosePopup is passed as the close handler only when TutorialManager.IsNotEnded is false;
		// otherwise null is passed.
		Open(poupName, (!TutorialManager.IsNotEnded) ? new Action(ClosePopup) : null);
	}

	private IEnumerator PlayCoroutine()
	{
		// Clearing m_Coroutine at the end lets the next drag create a new iterator, since a
		// finished one cannot be restarted.
		isSeReady = false;
		SoundManager.PlaySE(7u, false);
		yield return new WaitForSeconds(INTERVAL_COUNTING);
		isSeReady = true;
		m_Coroutine = null;
	}
}
