using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// シナリオテキスト制御: types the lines out, plays the line's voice, keeps the backlog.
/// </summary>
public class StoryComText : StoryComBase
{
	[SerializeField] GameObject m_TextArea;
	[SerializeField] Text m_Text;
	[SerializeField] Text m_NameText;
	[SerializeField] UtilObjectMove m_Move;
	[SerializeField] GameObject m_LogRoot;
	[SerializeField] Text m_LogText;
	[SerializeField] float m_CharInterval = 0.05f;

	readonly StringBuilder m_Log = new StringBuilder();
	Color m_TextColor = Color.white;
	string m_FullText = string.Empty;
	string m_NextVoice;
	Action m_NextVoiceEnd;
	Action m_EndCallback;
	Coroutine m_Typing;

	/// <summary>Types the "text" argument; the callback runs when all of it shows.</summary>
	public void Run(Dictionary<string, object> data, Action callback, bool isLipSync)
	{
		m_FullText = ParamReader.DNEIPADMFPB(data, "text", string.Empty);
		m_EndCallback = callback;
		m_Log.Append(m_NameText.text).Append('\n').Append(m_FullText).Append("\n\n");
		if (!string.IsNullOrEmpty(m_NextVoice))
		{
			Action voiceEnd = m_NextVoiceEnd;
			SoundManager.PlayStoryVoice(m_NextVoice, () => { if (voiceEnd != null) voiceEnd(); });
			m_NextVoice = null;
			m_NextVoiceEnd = null;
		}
		if (m_Typing != null) StopCoroutine(m_Typing);
		m_Typing = StartCoroutine(Typing());
	}

	IEnumerator Typing()
	{
		for (int i = 1; i <= m_FullText.Length; i++)
		{
			m_Text.text = m_FullText.Substring(0, i);
			yield return new WaitForSeconds(m_CharInterval * StoryScenario.PlaySpeed);
		}
		EndText();
	}

	void EndText()
	{
		m_Typing = null;
		m_Text.text = m_FullText;
		var callback = m_EndCallback;
		m_EndCallback = null;
		if (callback != null) callback();
	}

	/// <summary>A tap while typing shows the whole line at once.</summary>
	public override void OnTouchTextEnd()
	{
		if (m_Typing == null) return;
		StopCoroutine(m_Typing);
		EndText();
	}

	/// <summary>text_config: "speed" is the seconds per character.</summary>
	public void SetConfigration(Dictionary<string, object> data)
	{
		m_CharInterval = ParamReader.DNEIPADMFPB(data, "speed", m_CharInterval);
	}

	/// <summary>The voice plays with the next line; the callback runs when it ends.</summary>
	public void SetNextVoice(string cueName, Action callback)
	{
		m_NextVoice = cueName;
		m_NextVoiceEnd = callback;
	}

	public void SetName(string name)
	{
		m_NameText.text = name;
	}

	/// <summary>Darkens the text while the background is dark.</summary>
	public void SetBrack(bool dark)
	{
		m_Text.color = dark ? Color.gray : m_TextColor;
	}

	public void Shake(float x, float y, float time)
	{
		m_Move.ShakeObj(x, y, time, null);
	}

	public void LogShow(bool show)
	{
		m_LogText.text = m_Log.ToString();
		m_LogRoot.SetActive(show);
	}

	public void TextAreaEnable(bool enable)
	{
		m_TextArea.SetActive(enable);
	}

	public void TextClear()
	{
		m_Text.text = string.Empty;
		m_NameText.text = string.Empty;
	}
}
