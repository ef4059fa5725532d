using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// シナリオエフェクト制御: effect_show/effect_hide (the effect objects under m_EffectRoot, by
/// name), title_show, and the sound an effect plays.
/// </summary>
public class StoryComEffect : StoryComBase
{
	[SerializeField] Transform m_EffectRoot;
	[SerializeField] GameObject m_TitleObj;
	[SerializeField] Text m_TitleText;

	readonly Dictionary<string, GameObject> m_Effects = new Dictionary<string, GameObject>();
	bool m_IsPause;
	int m_SePlaying;
	int m_VoicePlaying;

	public bool IsSEPlaying { get { return m_SePlaying > 0; } }

	public bool IsMusicPlaying { get { return m_VoicePlaying > 0; } }

	/// <summary>Finds the effects the scenario shows; the callback runs when done.</summary>
	public void InitializeEffect(List<ScenarioCommand> effectList, Action callback)
	{
		foreach (var command in effectList)
		{
			string name = ParamReader.DNEIPADMFPB(command.Arguments, "name", string.Empty);
			Transform effect = m_EffectRoot.Find(name);
			if (effect != null) m_Effects[name] = effect.gameObject;
		}
		callback();
	}

	/// <summary>Shows the effect for "time" seconds ("se"/"voice" play with it), then calls back.</summary>
	public void ShowEffect(Dictionary<string, object> data, Action callback)
	{
		GameObject effect;
		if (m_Effects.TryGetValue(ParamReader.DNEIPADMFPB(data, "name", string.Empty), out effect)) effect.SetActive(true);
		string se = ParamReader.DNEIPADMFPB(data, "se", string.Empty);
		if (se != string.Empty)
		{
			m_SePlaying++;
			SoundManager.PlaySE(se, () => m_SePlaying--);
		}
		string voice = ParamReader.DNEIPADMFPB(data, "voice", string.Empty);
		if (voice != string.Empty)
		{
			m_VoicePlaying++;
			SoundManager.PlayStoryVoice(voice, () => m_VoicePlaying--);
		}
		StartCoroutine(Wait(ParamReader.DNEIPADMFPB(data, "time", 0f), callback));
	}

	public void HideEffect(Dictionary<string, object> data, Action callback)
	{
		GameObject effect;
		if (m_Effects.TryGetValue(ParamReader.DNEIPADMFPB(data, "name", string.Empty), out effect)) effect.SetActive(false);
		callback();
	}

	/// <summary>Shows the "name" title for "time" seconds (2 by default).</summary>
	public void ShowTitleEfect(Dictionary<string, object> data, Action callback)
	{
		m_TitleText.text = ParamReader.DNEIPADMFPB(data, "name", string.Empty);
		m_TitleObj.SetActive(true);
		StartCoroutine(Wait(ParamReader.DNEIPADMFPB(data, "time", 2f), () =>
		{
			m_TitleObj.SetActive(false);
			callback();
		}));
	}

	/// <summary>Waits the time scaled by the play speed; paused time does not count.</summary>
	IEnumerator Wait(float time, Action callback)
	{
		float left = time * StoryScenario.PlaySpeed;
		while (left > 0f)
		{
			yield return null;
			if (!m_IsPause) left -= Time.deltaTime;
		}
		callback();
	}

	public void Pause()
	{
		m_IsPause = true;
	}

	public void Resume()
	{
		m_IsPause = false;
	}

	public void OnDestroyEffect()
	{
		foreach (var effect in m_Effects.Values) effect.SetActive(false);
		m_Effects.Clear();
	}
}
