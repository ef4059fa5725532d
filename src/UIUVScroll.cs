using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(RawImage))]
public class UIUVScroll : MonoBehaviour
{
	/// <summary>
	/// UV offset added every frame, so the scrolling speed depends on the frame rate.
	/// </summary>
	[SerializeField,Header("--１フレームのスクロール量")]
	private Vector2 m_ScroolSpeed;

	public RawImage ScrollImage { get; private set; }

    void Start()
    {
        ScrollImage = GetComponent<RawImage>();
    }

    void Update()
    {
		if (!this.enabled)
		{
			return;
		}

		// Repeat wraps each coordinate into 0 to 1, so 0.9 plus 0.2 gives 0.1; width and height
		// stay unchanged.
		ScrollImage.uvRect = new Rect(Mathf.Repeat (ScrollImage.uvRect.x + m_ScroolSpeed.x, 1.0f ), Mathf.Repeat (ScrollImage.uvRect.y + m_ScroolSpeed.y, 1.0f),ScrollImage.uvRect.width,ScrollImage.uvRect.height);
    }

}
