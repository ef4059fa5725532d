using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One perfume category of the transfer screen: the count chosen (0..the cap given to Init) shown
/// in digit sprites, picked in the slider popup; the stone, its break animation and the
/// sorting order of its particles.
/// </summary>
public class SkinShipTransferPerfumeItem : MonoBehaviour
{
	const int PARTICLE_ORDER_FRONT = 101;
	const int PARTICLE_ORDER_BACK = 0;

	[SerializeField] Image[] m_Digits;
	[SerializeField] GameObject m_StoneObj;
	[SerializeField] GameObject m_AnimStoneObj;
	[SerializeField] Renderer[] m_Particles;
	[SerializeField] Renderer[] m_BreakParticles;
	[SerializeField] Animator m_Anim;

	int m_Max;
	Action m_OnChange;
	Sprite[] m_DigitSprites;

	public int Count { get; private set; }
	public GameObject GetStoneObj { get { return m_StoneObj; } }
	public GameObject GetAnimStoneObj { get { return m_AnimStoneObj; } }

	public void Init(int max, Action onChange, Sprite[] digitSprites, Action<bool> onOrderChange)
	{
		m_Max = max;
		m_OnChange = onChange;
		m_DigitSprites = digitSprites;
		Count = 0;
		UpdateDigits();
		onOrderChange(false);
		onChange();
	}

	/// <summary>A tap on the item: the slider popup picks the count, 0..the cap, of this category (the items stand in
	/// category order, 1..4).</summary>
	public void OnClick()
	{
		int category = Array.IndexOf(transform.parent.GetComponentsInChildren<SkinShipTransferPerfumeItem>(), this) + 1;
		PopupManager.ShowSkinShipPerfumeSlider(string.Empty, category, m_Max, Count, m_DigitSprites, SetCount);
	}

	void SetCount(int count)
	{
		Count = Mathf.Clamp(count, 0, m_Max);
		UpdateDigits();
		m_OnChange();
	}

	/// <summary>Digit images from the ones upward.</summary>
	void UpdateDigits()
	{
		int value = Count;
		for (int i = 0; i < m_Digits.Length; i++)
		{
			m_Digits[i].sprite = m_DigitSprites[value % 10];
			value /= 10;
		}
	}

	public void ParticleOraderLayerSet(bool isBack)
	{
		foreach (Renderer particle in m_Particles) particle.sortingOrder = isBack ? PARTICLE_ORDER_BACK : PARTICLE_ORDER_FRONT;
	}

	public void BreakParticleOrderChenge(int order)
	{
		foreach (Renderer particle in m_BreakParticles) particle.sortingOrder = order;
	}

	public void AnimEnabled()
	{
		m_Anim.enabled = true;
	}
}
