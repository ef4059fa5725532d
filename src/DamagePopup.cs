/*
 * Shows a damage number that rises and bounces, then fades. Init jitters the spawn point and
 * resets the motion. Each frame, DamageUpdate advances its clock by BattleManager.masterDeltaTime
 * until MOVE_TIME_SECOND and hands TweenPos to UtilBattle.ChangeValue. TweenPos moves the number
 * against gravity and sets the CanvasGroup alpha.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DamagePopup : MonoBehaviour
{
    float MOVE_TIME_SECOND = 0.8f;

    [SerializeField] private CanvasGroup cnvsGrp;
    [SerializeField] private Text damageText;

    const float DEFAULT_SCALE = 1.0f;
    const float VARIABILITY = 12f;
    const int SIZE_THRESHOLD = 100;
    const int COUNTUP_THRESHOLD = 140;
    const float SIZE_CHANGE_TIME = 0.15f;
    const float SHAKE_TIME = 0.15f;
    const float END_STRETCH_TIME = 0.9f;
    const float GRAVITY = -2500f;
    const float END_ALPHA_TIME = 0.5f;

    Camera mainCam;
    Camera uiCam;

    private long damage;
    private long startCountUpDamage;
    private float baseLocalPositionY;
    private float shake_magnitude;
    private float time;
    private float vy = 500f;

    private void Update()
    {
        DamageUpdate();
    }

    public void Init(long damage, Vector3 baseLocalPosition)
    {
        damageText.text = damage.ToString();
        // Each axis gets its own random offset of up to 12 units either way.
        float x = Random.Range(-VARIABILITY, VARIABILITY);
        float y = Random.Range(-VARIABILITY, VARIABILITY);
        transform.localPosition = new Vector3(baseLocalPosition.x + x, baseLocalPosition.y + y, baseLocalPosition.z);
        transform.localScale = Vector3.one;
        // The jittered y becomes the floor that the bounce in TweenPos reflects against.
        baseLocalPositionY = transform.localPosition.y;
        time = 0f;
        PopupInit();
    }

    void PopupInit()
    {
        transform.localScale = Vector3.one;
        time = 0f;
        vy = 500f;
        cnvsGrp.alpha = 1f;
    }

    void DamageUpdate()//ダメージ数値の動きのコントロール
    {
        if (time < MOVE_TIME_SECOND)
        {
            time += BattleManager.masterDeltaTime;
            UtilBattle.ChangeValue(time, 0f, 1f, MOVE_TIME_SECOND, TweenPos, TweenPosEnd);
        }
    }

    void TweenPos(float value)
    {
        Vector3 pos = transform.localPosition;
        vy = vy + GRAVITY * Time.deltaTime;
        if (pos.y < baseLocalPositionY && vy < 0)
        {
            // Falling below the floor reverses the velocity and keeps 65% of the speed, e.g. -400
            // becomes 260.
            vy *= -0.65f;
        }
        transform.localPosition = new Vector3(pos.x, pos.y + vy * Time.deltaTime, pos.z);
        // Past the midpoint, alpha is (1 - value) * 10, e.g. value 0.95 gives 0.5.
        if (value > END_ALPHA_TIME)
            cnvsGrp.alpha = DEFAULT_SCALE * ((1f - value) / (1 - END_STRETCH_TIME));
    }

    void TweenPosEnd()
    {

    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(3f);
        PopupInit();
    }
}
