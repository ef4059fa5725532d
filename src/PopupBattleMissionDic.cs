using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupBattleMissionDic : PopupBase
{
	[SerializeField]
	private Text[] m_MissionText;

	[SerializeField]
	private Image[] m_MissionImage;

	[SerializeField]
	private UnityUIAtlas m_Atlas;

	/// <summary>
	/// Text slots past the mission count are blanked, but when the area has no missions every slot
	/// keeps its previous text.
	/// </summary>
	public void Open(string title, GameRecord record)
	{
		base.gameObject.SetActive(true);
		Open(title, OnEnter);
		List<AreaMission> list = AreaMission.FindByMstAreaId(record.AreaId);
		for (int i = 0; i < m_MissionText.Length; i++)
		{
			if (list != null && list.Count > 0)
			{
				string text = string.Empty;
				if (list.Count > i)
				{
					text = TextKeys2.BuildParamMessage(list[i]);
				}
				m_MissionText[i].text = text;
			}
			// Runs even without missions, so FlagList and m_MissionImage need at least as many
			// entries as m_MissionText.
			m_MissionImage[i].enabled = record.FlagList[i];
		}
	}

	public void OnEnter()
	{
		SoundManager.PlaySE(6u, false);
		Close();
	}
}
