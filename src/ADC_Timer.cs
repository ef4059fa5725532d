/*
 * Keeps the target's count raised while a positive timer runs down, and lowers it once on expiry.
 */
using UnityEngine;

public class ADC_Timer : AutoDestructChecker
{
	public float timer;
	private void Update()
	{
    if (DestructTarget == null)
		{
			return;
		}
    if (timer <= 0f)
		{
			return;
		}
		timer -= Time.deltaTime;
    // Only the frame that crosses zero decrements, matching AdTargetInit's increment.
    if (timer <= 0f)
		{
            DestructTarget.count--;
		}
	}
    public override void AdTargetInit()
    {
    if (DestructTarget != null && timer > 0f)
		{
            DestructTarget.count ++;
		}
	}
}
