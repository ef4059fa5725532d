/*
 * Builds a sprite array from an atlas by turning a number range into sprite names, then cycles the
 * target Image through it. Start copies the play flag, calls RebuildAnimation and then Reset,
 * which needs the array already built. LateUpdate then shows the next sprite whenever the
 * accumulated time reaches m_During, and wraps back to the first sprite.
 */
using UnityEngine;
using UnityEngine.UI;

//ImageAnimation表示用スクリプト
public class ImageAnimation : MonoBehaviour {

	[SerializeField]
	[Tooltip("スタート時に再生するか否か")]
	bool m_DoPlayWhenStart = true;

	[SerializeField]
	[Tooltip("ターゲット")]
	Image m_TargetImage;
	[Tooltip("アトラス")]
	[SerializeField]
	UnityUIAtlas m_Atlas;
	[SerializeField]
	[Tooltip("開始番号")]
	int m_FromNo;
	[Tooltip("終了番号")]
	[SerializeField]
	int m_ToNo;
	[Tooltip("再生間隔(秒)")]
	[SerializeField]
	float m_During;
	[Tooltip("スプライト名に指定するフォーマットのタイプ\nPrefix:前に文字列を結合\nPostfix:後ろに文字列を結合\nFormat:string.Formatで指定")]
	[SerializeField]
	SpriteNameFormat m_FormatType;
	[SerializeField]
	[Tooltip("Sprite名のフォーマット")]
	string m_FormatString = string.Empty;
	[Tooltip("Spriteの元のサイズで表示するか")]
	[SerializeField]
	bool m_DoSetNativeSize = true;
	[SerializeField]
	float m_SpentTime;
	[SerializeField]
	Sprite[] m_AnimationSprites;
	bool m_DoPlay;
	/// <summary>
	/// Starts at 1 because Reset already displays sprite 0.
	/// </summary>
	int m_Index = 1;

	public enum SpriteNameFormat
	{
		Prefix,
		Postfix,
		Format
	}

	void Start()
	{
		m_DoPlay = m_DoPlayWhenStart;
		RebuildAnimation();
		Reset();
	}

	//アニメーションを作成します。アトラスからスプライトを取得します。
	public void RebuildAnimation()
	{
		// Chooses how each number becomes a sprite name: with "run_" as the format string, number
		// 3 gives "run_3" for Prefix and "3run_" for Postfix.
		System.Func<int, string> CreateString = null;
		switch (m_FormatType) {
		case SpriteNameFormat.Prefix:
			CreateString = (int no) => {
				return m_FormatString + no;
			};
			break;
		case SpriteNameFormat.Postfix:
			CreateString = (int no) => {
				return no + m_FormatString;
			};
			break;
		case SpriteNameFormat.Format:
			CreateString = (int no) => {
				return string.Format(m_FormatString, no);
			};
			break;
		}


		// The range includes both ends, so numbers 3 to 5 give three sprites.
		m_AnimationSprites = new Sprite[m_ToNo - m_FromNo + 1];
		int index = 0;

		for (int i = m_FromNo; i <= m_ToNo; i++) {

			string spriteName = CreateString(i);

			m_AnimationSprites[index] = m_Atlas.GetSprite(spriteName);
			index++;
		}
	}

	//アニメーションをリセットする。最後にアニメーションさせた状態のSpriteが表示されたままになるので、
	//Resetし、最初のSpriteを表示する。
	public void Reset()
	{
		m_SpentTime = 0;

		if (m_TargetImage != null && m_AnimationSprites != null) {
			ImageHelper.SetAtlasSprite(m_TargetImage, m_AnimationSprites [0], m_DoSetNativeSize);
		}
		// The next change shows the second sprite.
		m_Index = 1;
	}


	void LateUpdate()
	{
		if (this.m_DoPlay)
		{
			if (m_SpentTime >= m_During)
			{
				ImageHelper.SetAtlasSprite(m_TargetImage, m_AnimationSprites[m_Index],m_DoSetNativeSize);
				m_Index++;
				m_SpentTime = 0;
			}
			// Wraps after the last sprite so the next change shows sprite 0 again.
			if (m_Index >= m_AnimationSprites.Length)
			{
				m_Index = 0;
			}
			// Time keeps adding up every frame while playing, including the frame on which the
			// sprite changed.
			m_SpentTime += FlickSettings.Update;
		}

	}
}
