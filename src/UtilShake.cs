/*
 * Produces a decaying two-axis sine offset. Each GetShakeOffset call scales a sine of the
 * remaining time by magnitude and remaining time, then subtracts the frame time. Every Extend,
 * Raise, Keep, SetMinimum and Ensure method does the same thing: it raises the remaining time to
 * the given value but never shortens it. ResetShake sets the cycle and magnitude and stops any
 * shake.
 */
using System;
using UnityEngine;

[Serializable]
public class UtilShake
{
    private float mShakeTime;
    private float mCycleX;
    private float mCycleY;
    private float mMagnitudeX;
    private float mMagnitudeY;

    public void ExtendShakeTime(float time)
    {
        // Mathf.Max only lengthens: with 0.3 remaining, passing 0.1 leaves 0.3.
        this.mShakeTime = Mathf.Max(time, this.mShakeTime);
    }

    public void ExtendShakeDuration(float time)
    {
        this.mShakeTime = Mathf.Max(time, this.mShakeTime);
    }

    public void RaiseShakeTime(float time)
    {
        this.mShakeTime = Mathf.Max(time, this.mShakeTime);
    }

    public Vector3 GetShakeOffset()
    {
        if (this.mShakeTime <= 0f)
        {
            return Vector3.zero;
        }
        Vector3 offset = new Vector3();
        // Example: time 0.5, cycle 20 and magnitude 4 give sin(10) × 4 × 0.5 ≈ -1.09.
        offset.x = Mathf.Sin(this.mShakeTime * this.mCycleX) * this.mMagnitudeX * this.mShakeTime;
        offset.y = Mathf.Sin(this.mShakeTime * this.mCycleY) * this.mMagnitudeY * this.mShakeTime;
        // Time may go below zero; the next call then returns zero.
        this.mShakeTime -= Time.deltaTime;
        return offset;
    }

    public void RaiseShakeDuration(float time)
    {
        this.mShakeTime = Mathf.Max(time, this.mShakeTime);
    }

    public void ResetShake(float cycleX, float cycleY, float magnitudeX, float magnitudeY)
    {
        this.mCycleX = cycleX;
        this.mCycleY = cycleY;
        this.mMagnitudeX = magnitudeX;
        this.mMagnitudeY = magnitudeY;
        this.mShakeTime = 0f;
    }

    public void KeepShakeDurationAtLeast(float time)
    {
        this.mShakeTime = Mathf.Max(time, this.mShakeTime);
    }

    public UtilShake(float cycleX, float cycleY, float magnitudeX, float magnitudeY)
    {
        this.ResetShake(cycleX, cycleY, magnitudeX, magnitudeY);
    }

    /// <summary>
    /// With all fields at zero, offsets stay zero until ResetShake sets nonzero values.
    /// </summary>
    public UtilShake()
    {
    }

    public void KeepShakeTimeAtLeast(float time)
    {
        this.mShakeTime = Mathf.Max(time, this.mShakeTime);
    }

    public void SetMinimumShakeTime(float time)
    {
        this.mShakeTime = Mathf.Max(time, this.mShakeTime);
    }

    public void SetMinimumShakeDuration(float time)
    {
        this.mShakeTime = Mathf.Max(time, this.mShakeTime);
    }

    public void EnsureMinimumShakeTime(float time)
    {
        this.mShakeTime = Mathf.Max(time, this.mShakeTime);
    }
}
