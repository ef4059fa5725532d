using System.Collections;
using UnityEngine;
using UnityUI;

/// <summary>
/// One form (pose) of a story character: its face image, the mouth for lip sync and the eye wink.
/// Sprite names are chara_{id:00000}_{form:00}_{face:00}_{n}: n 1 face, 4 mouth open.
/// </summary>
public class CharaFace : MonoBehaviour
{
	const string FACE_FORMAT = "chara_{0}_{1}_{2}_{3}";
	const float LIP_INTERVAL = 0.1f;

	[SerializeField] AlphaSplitImage m_Face;
	[SerializeField] AlphaSplitImage m_Mouth;
	[SerializeField] EyeWink m_EyeWink;
	[SerializeField] int[] m_WinkFaces = new int[0];

	int m_FormType = 1;
	int m_FaceType = 1;
	Coroutine m_LipSync;

	string SpriteName(uint charaId, int n)
	{
		return string.Format(FACE_FORMAT, charaId.ToString("00000"), m_FormType.ToString("00"), m_FaceType.ToString("00"), n);
	}

	public void SetFace(AlphaSplitAtlas atlas, uint charaId, int faceType)
	{
		m_FaceType = faceType;
		m_Face.Atlas = atlas;
		m_Face.SetSprite(SpriteName(charaId, 1), false);
		if (m_Mouth != null)
		{
			m_Mouth.Atlas = atlas;
			m_Mouth.SetSprite(SpriteName(charaId, 4), false);
			m_Mouth.enabled = false;
		}
	}

	/// <summary>Form number (0-based past the form objects); the character sizes itself.</summary>
	public void SetForm(int formType, bool isADV, bool isBig)
	{
		m_FormType = formType + 1;
	}

	public bool IsEyeWinkFace()
	{
		return m_EyeWink != null && System.Array.IndexOf(m_WinkFaces, m_FaceType) >= 0;
	}

	public void SetFaceEyeWink(AlphaSplitAtlas atlas, uint charaId)
	{
		m_EyeWink.SetWink(atlas, charaId, m_FormType, m_FaceType);
	}

	public void StartLipSync()
	{
		if (m_Mouth == null || m_LipSync != null) return;
		m_LipSync = StartCoroutine(LipSync());
	}

	public void StopLipSync()
	{
		if (m_LipSync != null) StopCoroutine(m_LipSync);
		m_LipSync = null;
		if (m_Mouth != null) m_Mouth.enabled = false;
	}

	IEnumerator LipSync()
	{
		while (true)
		{
			m_Mouth.enabled = !m_Mouth.enabled;
			yield return new WaitForSeconds(LIP_INTERVAL);
		}
	}

	public void StartWink()
	{
		if (m_EyeWink != null) m_EyeWink.StartWink();
	}

	public void StopWink()
	{
		if (m_EyeWink != null) m_EyeWink.StopWink();
	}
}
