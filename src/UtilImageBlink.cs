/*
 * Fades an Image's alpha back and forth between m_MinAlpha and m_MaxAlpha. Start caches the Image
 * and its color. LateUpdate then advances a timer and writes the new alpha while isPlaying is set,
 * and Resume, Pause and their aliases toggle that flag.
 */
using UnityEngine;
using UnityEngine.UI;

/*
  Title    :   [UtilImageBlink]
  Memo   :   イメージを点滅させたい時に使用
*/
public class UtilImageBlink : MonoBehaviour
{
	[SerializeField]
    float m_Time;
	[SerializeField]
    private float m_MaxAlpha=1f;
	[SerializeField]
    private float m_MinAlpha;
	
	
	float time = 0;
	//色情報を代入するため
	Image image;
	Color color;
	float theta;
	float value;
	bool isPlaying = true;

    void Start()
    {
		image = GetComponent<Image>();
		color = image.color;

		//アルファ値の変更
		theta = 0f;
		//色の変更
		color.a = theta;
	}
		
	void LateUpdate()
    {
		if(isPlaying){

			// The timer grows by FlickSettings.Update each frame. For example, with m_Time 2 and
			// time 3, PingPong gives 1 and value becomes 0.5, so with min 0 and max 1 the alpha is
			// 0.5.
			time += FlickSettings.Update;
			//PingPongで値を制限。結果は0.0f→4.0f 4.0f→0.0fを繰り返す
			value = Mathf.PingPong(time, m_Time);
			//Pingpongで出力された値を0~1に収まるようにします
			value = value / m_Time;
			
			theta = Mathf.Lerp(m_MinAlpha, m_MaxAlpha, value);
			//アルファ値の変更
			color.a = theta;
			//色の変更
			image.color = color;
			
			// Subtracting 1000 keeps the timer bounded instead of letting it grow forever.
			if(time >= 1000){
				time -= 1000;
			}
		}
    }

	public void StartBlink() { Resume(); }
	public void StopBlink() { Pause(); }
	// Resume under the names the event menu uses.
	public void StartBlinking() { Resume(); }
	public void StartBlinkLoop() { Resume(); }
	public void PlayBlink() { Resume(); }
	public void ICFKENICBKJ() { Resume(); }
	public void OFKGOOEAABJ() { Resume(); }
	public void DOLDGBHEHFN() { Resume(); }
	public void DNBFIEEIOAM() { Resume(); }

	/// <summary>
	/// 処理開始
	/// </summary>
	public void Resume()
	{
		isPlaying = true;
	}

	/// <summary>
	/// 処理停止
	/// </summary>
	public void Pause()
	{
		isPlaying = false;
	}
}
