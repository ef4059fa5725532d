/*
 * Makes a mesh material's alpha swing back and forth between a minimum and a maximum. Start caches
 * the tint or main color and its property name, then each LateUpdate advances a timer by
 * FlickSettings.Update, ping-pongs it over m_Time, maps it to an alpha and writes the color back
 * under that property.
 */
using UnityEngine;
//****************************************************************************
// UtilMeshRenderer点滅
//****************************************************************************
public class UtilMeshRendererBlink : MonoBehaviour
{
//============================================================================
//変数宣言
private MeshRenderer meshRenderer;
private Color m_FixColor;
private float m_FixAlpha;
private float elapsedTime = 0.0f;
private float pingTime = 0.0f;
private string targetPropertyname;
/// <summary>
///  透過度時間
/// </summary>
[SerializeField]
private float m_Time;

/// <summary>
/// α値の最小値
/// </summary>
[SerializeField]
private float m_MinAlpha;

/// <summary>
/// α値の最大値
/// </summary>
[SerializeField]
private float m_MaxAlpha= 1;

//=============================================================================
//初期化処理
private void Start()
{
	// MeshRendererを取得しておく
	this.meshRenderer = this.GetComponent<MeshRenderer>();
    // _TintColor is checked first, so a material that has both properties blinks its tint color.
    if (this.meshRenderer.material.HasProperty("_TintColor"))
    {
        this.m_FixColor = this.meshRenderer.material.GetColor("_TintColor");
        this.targetPropertyname = "_TintColor";
    }
    else if (this.meshRenderer.material.HasProperty("_Color")) 
    {
        this.m_FixColor = this.meshRenderer.material.GetColor("_Color");
        this.targetPropertyname = "_Color";
    }
	m_FixAlpha = 0;
    this.m_FixColor.a =m_FixAlpha;
}
//=============================================================================
private void LateUpdate()
{
    this.elapsedTime += FlickSettings.Update;
    // 0～m_Timeの間で 数値をPingPongさせます
    this.pingTime = Mathf.PingPong(this.elapsedTime, this.m_Time);
    // 今度は0～1の間で取得します
    this.pingTime = this.pingTime / this.m_Time;
    // α値を最小値～最大値の間で補間します
    // pingTimeを使うことで、値がm_Timeの間を1往復します
    this.m_FixAlpha = Mathf.Lerp(this.m_MinAlpha, this.m_MaxAlpha, pingTime);
    // For example, m_Time 2 and elapsedTime 3 give PingPong 1 and pingTime 0.5, so an alpha range
    // of 0 to 1 yields 0.5.
    this.m_FixColor.a = m_FixAlpha;
    // マテリアルに対して色を設定します
    this.meshRenderer.material.SetColor(targetPropertyname, m_FixColor);
    // 経過時間が大きくなりすぎないよう戻します
    if (this.elapsedTime >= 1000f)
    {
        // Subtracting keeps the remainder, so the wave stays continuous here whenever 1000 is a
        // multiple of the period 2 × m_Time.
        this.elapsedTime -= 1000f;
    }
}
}
