using System;
using UnityEngine;
using UnityEngine.UI;

// 背景制御 (the battle background and its cross-fade to the next wave's)
public class BattleBGControl : MonoBehaviour
{
	private const float CHANGE_TIME = 1f;

	[SerializeField]
	private Image m_BG;
	[SerializeField]
	private Image m_NextBG;
	private float m_ChangeTime;

	public void Init(Sprite bg)
	{
		SetBG(bg);
	}

	public void SetBG(Sprite bg)
	{
		m_BG.sprite = bg;
		m_NextBG.gameObject.SetActive(false);
	}

	public void ChangeBGInit(Sprite nowBg, Sprite nextBg)
	{
		m_BG.sprite = nowBg;
		m_NextBG.sprite = nextBg;
		UtilBattle.ChangeAlpha(m_NextBG, 0f);
		m_NextBG.gameObject.SetActive(true);
		m_ChangeTime = 0f;
	}

	// 毎フレーム呼ばれる (called each frame until the fade ends)
	public void ChangingBG(Action endCallback)
	{
		UtilBattle.ChangeValue(m_ChangeTime, 0f, 1f, CHANGE_TIME, a => UtilBattle.ChangeAlpha(m_NextBG, a), () =>
		{
			SetBG(m_NextBG.sprite);
			endCallback();
		});
		m_ChangeTime += BattleManager.masterDeltaTime;
	}
}
