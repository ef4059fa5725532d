/*
 * Sets the RawImage's uvRect size to the RectTransform's size divided by m_TextureSize, so one UV
 * unit spans m_TextureSize pixels; it reruns on inspector validation.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// RawImageに比率をまもった状態でのUVを反映させます
/// </summary>
public class UtilRawImagePattern : MonoBehaviour
{
	/// <summary>
	/// テクスチャのサイズ
	/// </summary>
	public Vector2 m_TextureSize;

    void OnValidate()
    {
        PatternUpdate();
    }

    public void PatternUpdate()
    {
        RectTransform rt = GetComponent<RectTransform>();
        Rect rect = rt.rect;

        RawImage image = GetComponent<RawImage>();
        Rect uvRect = image.uvRect;

        // Example: a 200 px wide rect with a 50 px texture width gives uvRect width 4.
        uvRect.width = rect.width / m_TextureSize.x;
        uvRect.height = rect.height / m_TextureSize.y;

        image.uvRect = uvRect;
    }
}
