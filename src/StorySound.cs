using System;
using System.Collections.Generic;

/// <summary>
/// シナリオ音制御: play_bgm, play_se and stop_se of a scenario.
/// </summary>
public class StorySound : StoryComBase
{
	readonly Dictionary<string, uint> m_PlayingSE = new Dictionary<string, uint>();

	/// <summary>"storage" is the BGM id.</summary>
	public void PlayBGM(Dictionary<string, object> data)
	{
		SoundManager.PlayBGM(ParamReader.DNEIPADMFPB(data, "storage", 0u));
	}

	/// <summary>"storage" is the cue name; the callback runs when the sound ends.</summary>
	public void PlaySE(Dictionary<string, object> data, Action callback)
	{
		string name = ParamReader.DNEIPADMFPB(data, "storage", string.Empty);
		m_PlayingSE[name] = SoundManager.PlaySE(name, () =>
		{
			m_PlayingSE.Remove(name);
			callback();
		}, ParamReader.DNEIPADMFPB(data, "loop", false));
	}

	/// <summary>Stops the named sound, or every scenario sound without a name.</summary>
	public void StopSE(Dictionary<string, object> data)
	{
		string name = ParamReader.DNEIPADMFPB(data, "storage", string.Empty);
		foreach (var pair in new List<KeyValuePair<string, uint>>(m_PlayingSE))
		{
			if (name == string.Empty || pair.Key == name)
			{
				SoundManager.StopSEDirect(pair.Value);
				m_PlayingSE.Remove(pair.Key);
			}
		}
	}
}
