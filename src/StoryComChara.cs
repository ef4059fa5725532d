/*
 * Keeps the scenario's characters in a dictionary keyed by the name each character reports. Every
 * character command is routed to the entry named by the command's "name" argument. Init must fill
 * the dictionary first. Commands for an unknown name do nothing, except that Show and Hide still
 * call back so the scenario keeps going. The speaking name stored by SetSpeakChara decides which
 * character the lip-sync calls reach.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// シナリオキャラ制御: the characters of a scenario, by the name the scenario gives them.
/// </summary>
public class StoryComChara : StoryComBase
{
	[SerializeField] Transform m_CharaRoot;
	[SerializeField] GameObject m_EmotionObj;

	/// <summary>
	/// Filled only by Init's create callbacks and emptied only by OnDestroyChara; a second
	/// character reporting the same name replaces the first entry.
	/// </summary>
	readonly Dictionary<string, StoryChara> m_Charas = new Dictionary<string, StoryChara>();
	string m_SpeakChara = string.Empty;

	/// <summary>Creates every listed character; the callback runs once all are made.</summary>
	public void Init(List<ScenarioCommand> charaList, List<ScenarioCommand> emotionList, Action callback)
	{
		// Counts down once per create callback, null results included, so the callback fires after
		// the last one; with an empty list it fires at once.
		int remaining = charaList.Count;
		if (remaining == 0)
		{
			callback();
			return;
		}
		foreach (var command in charaList)
		{
			StoryChara.Create(command, m_CharaRoot, chara =>
			{
				if (chara != null) m_Charas[chara.Chara_Name()] = chara;
				if (--remaining == 0) callback();
			});
		}
	}

	/// <summary>
	/// A missing "name" argument is read as an empty string, which finds nothing unless a character
	/// was registered under that name.
	/// </summary>
	StoryChara Find(Dictionary<string, object> data)
	{
		StoryChara chara;
		m_Charas.TryGetValue(ParamReader.DNEIPADMFPB(data, "name", string.Empty), out chara);
		return chara;
	}

	public void Show(Dictionary<string, object> data, Action callback)
	{
		var chara = Find(data);
		if (chara != null) chara.Show(data, callback);
		else callback();
	}

	public void Hide(Dictionary<string, object> data, Action callback)
	{
		var chara = Find(data);
		if (chara != null) chara.Hide(data, callback);
		else callback();
	}

	public void ChangeForm(Dictionary<string, object> data)
	{
		var chara = Find(data);
		if (chara != null) chara.SetForm(ParamReader.DNEIPADMFPB(data, "form", 1), true);
	}

	public void ChangeFece(Dictionary<string, object> data)
	{
		var chara = Find(data);
		if (chara != null) chara.SetFace(ParamReader.DNEIPADMFPB(data, "face", 1));
	}

	public void EmotionShow(Dictionary<string, object> data)
	{
		var chara = Find(data);
		if (chara != null) chara.EmotionShow(m_EmotionObj, ParamReader.DNEIPADMFPB(data, "disp", string.Empty), ParamReader.DNEIPADMFPB(data, "pos", 0f));
	}

	public void EmotionHide()
	{
		foreach (var chara in m_Charas.Values) chara.EmotionHide();
	}

	/// <summary>The named character speaks next; the others go back to idle.</summary>
	public void SetSpeakChara(string name)
	{
		m_SpeakChara = name;
		foreach (var pair in m_Charas)
		{
			if (pair.Key != name) pair.Value.StopSpeak();
		}
	}

	public bool StartLipSync()
	{
		StoryChara chara;
		// Returns false when no character holds the stored speaking name, for example before
		// SetSpeakChara or after OnDestroyChara.
		if (!m_Charas.TryGetValue(m_SpeakChara, out chara)) return false;
		chara.LipSynq();
		return chara.StartLipSync();
	}

	public void StopLipSync()
	{
		StoryChara chara;
		if (m_Charas.TryGetValue(m_SpeakChara, out chara)) chara.StopLipSync();
	}

	/// <summary>"All" shakes every character, otherwise the named one.</summary>
	public void Shake(string name, float x, float y, float time)
	{
		foreach (var pair in m_Charas)
		{
			// "All" reaches every character; any other name reaches only the exact match, so an
			// unknown name shakes nothing.
			if (name == "All" || pair.Key == name) pair.Value.Shake(x, y, time);
		}
	}

	public void OnDestroyChara()
	{
		// The objects are destroyed, then the dictionary is cleared, so no entry points at a
		// destroyed character; Init has to run again before commands reach anyone.
		foreach (var chara in m_Charas.Values) Destroy(chara.gameObject);
		m_Charas.Clear();
	}

	public override void OnTouchTextEnd()
	{
		foreach (var chara in m_Charas.Values) chara.OnTouchTextEnd();
	}

	public void OnTouchMenu()
	{
		foreach (var chara in m_Charas.Values) chara.OnTouchMenu();
	}
}
