/*
 * Shows a loading overlay that is reference-counted by a static counter shared across all
 * instances: AddCount activates the overlay and its black board, and SubCount hides both once the
 * count reaches zero. ShowGauge and HideGauge swap the gauge with the black board.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading :MonoBehaviour
{
    [SerializeField]
    private UIGauge m_Gauge;
    [SerializeField]
    private Image m_BlackBoard ;
    [SerializeField] 
    private Image m_BoardImg;
    [SerializeField] 
    private Canvas m_Canvas;
    
    private static int count = 0;

    /// <summary>
    /// Forces the count to zero through SubCount, which hides the overlay however many AddCount
    /// calls are still pending.
    /// </summary>
    public void Reset() { count = 1; SubCount(); }

    public void SubCount() { count--; if (count <= 0) { count = 0; this.gameObject.SetActive(false); m_BlackBoard.enabled =false; } }
    public void AddCount() { if (!gameObject.activeSelf) { gameObject.SetActive(true); m_BlackBoard.enabled =true; } count++; }

    public void ShowGauge() { m_BlackBoard.enabled =false; m_Gauge.gameObject.SetActive(true); }
    public void HideGauge() { m_BlackBoard.enabled = true; m_Gauge.gameObject.SetActive(false); }

    public void ShowCanvas() { m_Canvas.enabled = true; }

    public void HideCanvas() { m_Canvas.enabled = false; }

    /// <summary> ゲージの量 </summary>
    public float GaugeValue
    {
        get { return m_Gauge.Amount; }
        set { m_Gauge.Amount = value; }
    }
    public float EKMEACJNFBD { get { return GaugeValue; } set { GaugeValue = value; } }
}
