/*
 * Shows an alternate handle sprite while a Slider's value is zero and plays a sound effect on
 * value changes, limited by a 0.2-second window. Start caches the handle's Image and original
 * sprite, applies the starting value, then subscribes to the slider's change event. A shared flag
 * gates sound playback; the coroutine and SeOffValueChange clear and restore it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[RequireComponent(typeof(Slider))]
public class UtilSlider : MonoBehaviour {

	private const float DelayBeforeClick = 0.2f;
	
	[Header("--スライダーハンドルOFF画像")]
	[SerializeField]
	private Sprite m_HandleOffSprite;

	/// <summary>SE再生</summary>
	[SerializeField][Header("--SE")]
	private uint m_Se;
	public uint SoundId{
		set{
			m_Se = value;
		}
		get{
			return m_Se;
		}
	}

	private Slider _slider;
	public Slider Slider
	{
		get{
			if(_slider == null){
				_slider = this.GetComponent<Slider>();
			}
			return _slider;
		}
	}

	private Image handle_image;
	private Sprite handle_sprite;
	private bool sendSeFlag = false;

	private void Start(){
		if(this.Slider.handleRect){
			handle_image = this.Slider.handleRect.GetComponent<Image>();
			if(handle_image)
				handle_sprite  = handle_image.sprite;	
		}
		
		// The starting value updates the handle image silently.
		sendSeFlag = false;
		onValueChanged(this.Slider.value);
		sendSeFlag = true;
		this.Slider.onValueChanged.AddListener((float val) => {
			onValueChanged(val);
		});
	}
	
	private void OnEnable(){
		// Deactivation stops a running sound delay, so sounds are allowed again here.
		sendSeFlag = true;
	}

	public void onValueChanged (float val){
		
		// 値が0ならハンドル画像をOFF画像に切り替え、SEが有効なら再生する
		if(m_HandleOffSprite){
			// Exact comparison, so only a value of exactly 0 shows the OFF sprite.
			if(val == 0){
				handle_image.sprite = m_HandleOffSprite;
			}else{
				handle_image.sprite = handle_sprite;
			}
		}
		if(sendSeFlag && m_Se != 0){
			StartCoroutine (PlaySeCoroutine ());
		}
	}

	private IEnumerator PlaySeCoroutine ()
	{
		// Changes during the delay play nothing, so dragging across many values sounds once per
		// 0.2 seconds.
		sendSeFlag = false;
		SoundManager.PlaySE(m_Se, false);
		yield return new WaitForSeconds (DelayBeforeClick);
		
		sendSeFlag = true;
	}

	public void SeOffValueChange(float val)
	{
		// Assigning Slider.value raises onValueChanged, so the sprite still updates while the
		// sound is suppressed.
		sendSeFlag = false;
		this.Slider.value = val;
		sendSeFlag = true;
	}

}
