/*
 * A Unity settings row that shows a localized title and localized ON/OFF labels above a slider.
 * Init sets the slider's start position from a bool and forwards every later slider change to the
 * caller's callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameOptionOnOffSlider : MonoBehaviour
{
	public void Init(string msgKey, bool isOn, Action<float> onOffChanged, string dataId = "")
	{
		// Each label takes the key and name at the same index in m_strs and m_names.
		for (int i = this.m_Texts.Length, num = 0; num < i; num++)
		{
			this.m_Texts[num].text = TextLocalizer.GetText(GameOptionOnOffSlider.m_strs[num], GameOptionOnOffSlider.m_names[num]);
		}
		this.m_TextTitle.text = TextLocalizer.GetText(msgKey, dataId);
		this.m_Slider.Slider.value = AngleUtil.GetIsToOnOff(isOn);
		this.m_Slider.Slider.onValueChanged.AddListener(delegate(float val)
		{
			onOffChanged(val);
		});
	}

	public void setSe(uint seId)
	{
		this.m_Slider.SoundId = seId;
	}

	/// <summary>
	/// Write-only, and it passes the value through the UtilSlider's SeOffValueChange rather than
	/// assigning Slider.value directly.
	/// </summary>
	public float SliderValue
	{
		set
		{
			this.m_Slider.SeOffValueChange(value);
		}
	}

	[Header("--タイトル")]
	[SerializeField]
	private Text m_TextTitle;

	[Header("--スライダー")]
	[SerializeField]
	private UtilSlider m_Slider;

	[Header("--テキスト")]
	[SerializeField]
	private Text[] m_Texts;

	private static readonly string[] m_strs = new string[]
	{
		"option_gameoption_on",
		"option_gameoption_off"
	};

	private static readonly string[] m_names = new string[]
	{
		"ON",
		"OFF"
	};
}
