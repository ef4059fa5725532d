/*
 * Plays a blink animation with two overlay images in three states: both hidden (OpenEye), only the
 * first shown (SpaceEye) or only the second shown (CloseEye). SetWink loads both sprites from an
 * atlas. After StartWink, Update launches a randomly chosen Pattern coroutine whenever
 * FlickSettings.NBJFDCGNDJH drops below m_Delay. StopWink halts any running pattern and hides both
 * overlays, and m_NowPlay keeps patterns from overlapping.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityUI;

public class EyeWink : MonoBehaviour
{

	private static readonly float m_WaitTimeMin = 2.0f;
	private static readonly float m_WaitTimeMax = 5.0f;
	private static readonly int m_PatternAll = 3;
	private static readonly string FACE_FORMAT = "chara_{0}_{1}_{2}_{3}";
	private static readonly string COROUTINE_FORMAT = "Pattern";

    [SerializeField] 
    private AlphaSplitImage m_AlphaEye_1;
    [SerializeField] 
    private AlphaSplitImage m_AlphaEye_2;

	private float m_Delay;
	private bool m_IsPlay;
	private bool m_NowPlay;
	private Coroutine m_WinkCoroutine;

	void Awake()
	{
		OpenEye();
	}

	void OnEnable()
	{
		// Disabling the object stops its coroutines, so a pattern cut off midway would leave this
		// true and block Update from ever starting another.
		m_NowPlay = false;
	}

	void Update()
	{

		if ( m_Delay < FlickSettings.NBJFDCGNDJH && !m_NowPlay && m_IsPlay && !StoryScenario.IsOpenMenu )
		{
			m_NowPlay = true;
			// The int overload of Random.Range excludes its upper bound, giving 1 to 3. The
			// coroutine is started by name, so renaming the Pattern methods or changing
			// m_PatternAll breaks this.
			string coroutineName = string.Concat(COROUTINE_FORMAT, UnityEngine.Random.Range(1, m_PatternAll + 1));
			m_WinkCoroutine = StartCoroutine(coroutineName);
			// For example, if the value is 10, m_Delay becomes something between 12 and 15.
			m_Delay = FlickSettings.NBJFDCGNDJH + UnityEngine.Random.Range(m_WaitTimeMin, m_WaitTimeMax);
		}
	}

	//-- Method --------------------------------------------------------

	public void SetWink(AlphaSplitAtlas _atlas, uint _charaId, int _formType, int _faceType)
	{
		m_AlphaEye_1.Atlas = _atlas;
		m_AlphaEye_2.Atlas = _atlas;

		// For example, charaId 12, form 1 and face 3 give "chara_00012_01_03_2" here and a name
		// ending in "_3" on the next line.
		m_AlphaEye_1.SetSprite(string.Format(FACE_FORMAT, _charaId.ToString("00000"), _formType.ToString("00"), _faceType.ToString("00"), 2), false);
		m_AlphaEye_2.SetSprite(string.Format(FACE_FORMAT, _charaId.ToString("00000"), _formType.ToString("00"), _faceType.ToString("00"), 3), false);
	}

	private IEnumerator Pattern1()
	{
		SpaceEye();
		yield return new WaitForSeconds(0.1f);
		CloseEye();
		yield return new WaitForSeconds(0.2f);
		SpaceEye();
		yield return new WaitForSeconds(0.1f);
		OpenEye();
		// Clearing this lets Update schedule the next pattern.
		m_NowPlay = false;
	}

	private IEnumerator Pattern2()
	{
		SpaceEye();
		// Waits a single frame.
		yield return null;
		CloseEye();
		yield return new WaitForSeconds(0.1f);
		OpenEye();
		yield return new WaitForSeconds(0.2f);
		CloseEye();
		yield return new WaitForSeconds(0.1f);
		SpaceEye();
		yield return null;
		OpenEye();
		m_NowPlay = false;
	}

	private IEnumerator Pattern3()
	{
		SpaceEye();
		yield return null;
		CloseEye();
		yield return new WaitForSeconds(0.1f);
		SpaceEye();
		yield return null;
		OpenEye();
		yield return new WaitForSeconds(0.4f);
		SpaceEye();
		yield return null;
		CloseEye();
		yield return new WaitForSeconds(0.1f);
		SpaceEye();
		yield return null;
		OpenEye();
		m_NowPlay = false;
	}

	private void OpenEye()
	{
		m_AlphaEye_1.gameObject.SetActive(false);
		m_AlphaEye_2.gameObject.SetActive(false);
	}

	private void SpaceEye()
	{
		m_AlphaEye_1.gameObject.SetActive(true);
		m_AlphaEye_2.gameObject.SetActive(false);
	}

	private void CloseEye()
	{
		m_AlphaEye_1.gameObject.SetActive(false);
		m_AlphaEye_2.gameObject.SetActive(true);
	}

	public void StartWink()
	{
		m_IsPlay = true;
	}

	public void StopWink()
	{
		m_IsPlay = false;
		m_NowPlay = false;
		if ( m_WinkCoroutine != null )
		{
			StopCoroutine(m_WinkCoroutine);
			m_WinkCoroutine = null;
		}
		// Hides both overlays so a pattern stopped midway does not leave one showing.
		OpenEye();
	}
}
