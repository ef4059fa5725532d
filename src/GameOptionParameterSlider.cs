/*
 * Ties an option slider to a percent label and a mute switch. Start hooks the slider and both
 * buttons, and Init fills the localized texts, shows the starting value, then adds the caller's
 * callback. Each slider change rewrites the label and turns the mute switch on exactly when the
 * value is about zero, and a mute click reads that switch to pick the new value.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameOptionParameterSlider : MonoBehaviour
{
	private const string MuteButtonKey = "option_gameoption_button_mute";

	private const string ParcentKey = "option_gameoption_parcent";

	private const string MuteButtonDefault = "ミュート";

	private const string ParcentDefault = "{0}<size=16>%</size>";

	[SerializeField]
	[Header("--タイトル")]
	private Text m_TextTitle;

	[SerializeField]
	[Header("--スライダー")]
	private UtilSlider m_Slider;

	[SerializeField]
	[Header("--ボタン")]
	private UtilButton m_Button;

	[Header("--ボタン")]
	[SerializeField]
	private UtilButton m_Button2;

	[Header("--ボタンテキスト")]
	[SerializeField]
	private Text m_TextButton;

	[SerializeField]
	[Header("--ボタンテキスト")]
	private Text m_TextOffButton;

	[Header("--パラメータテキスト")]
	[SerializeField]
	private Text m_TextParcent;

	[Header("--消音ボタン")]
	[SerializeField]
	private SwitchObject m_MuteSwichObj;

	/// <summary>
	/// Localized format read in Init with one placeholder; with the default format, a value of 50
	/// shows as "50&lt;size=16&gt;%&lt;/size&gt;".
	/// </summary>
	private string m_ParcentFormat;

	private void OnSliderValueChanged(float value)
	{
		UpdateParameterText(value);
	}

	private void OnMuteButtonClick()
	{
		if (null != m_MuteSwichObj)
		{
			// The switch is on only while the value is about zero, so a click while muted restores
			// 100 and any other click drops it to 0.
			SliderValue = (m_MuteSwichObj.IsOn ? 100f : 0f);
		}
		else
		{
			SliderValue = 0f;
		}
	}

	private void Start()
	{
		m_Slider.Slider.onValueChanged.AddListener(OnSliderValueChanged);
		m_Button.m_OnClick.AddListener(OnMuteButtonClick);
		m_Button2.m_OnClick.AddListener(OnMuteButtonClick);
	}

	public void Init(string titleKey, float value, Action<float> onValueChanged, string titleDefault = "")
	{
		m_TextButton.text = TextLocalizer.GetText(MuteButtonKey, MuteButtonDefault);
		if (null != m_TextOffButton)
		{
			m_TextOffButton.text = m_TextButton.text;
		}
		m_TextTitle.text = TextLocalizer.GetText(titleKey, titleDefault);
		m_ParcentFormat = TextLocalizer.GetText(ParcentKey, ParcentDefault);
		UpdateParameterText(value);
		// Set after the label and before the caller's listener is added, so this assignment never
		// reaches onValueChanged.
		m_Slider.Slider.value = value;
		m_Slider.Slider.onValueChanged.AddListener(delegate(float changedValue)
		{
			onValueChanged(changedValue);
		});
	}

	private void UpdateParameterText(float value)
	{
		m_TextParcent.text = string.Format(m_ParcentFormat, value.ToString());
		if (null != m_MuteSwichObj)
		{
			m_MuteSwichObj.IsOn = Mathf.Approximately(value, 0f);
		}
	}

	public void setSe(uint soundId)
	{
		m_Slider.SoundId = soundId;
	}

	public float SliderValue
	{
		set
		{
			m_Slider.SeOffValueChange(value);
		}
	}
}
