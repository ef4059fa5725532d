/*
 * Ties an Animator's layer-0 playback to the shared count on the inherited DestructTarget. Every
 * public hook runs the same body: it stores whether checkTarget is set in target_has and, when
 * both DestructTarget and the Animator are present, adds either 1 or 0 to count. Update then
 * subtracts 1 once the layer-0 normalized time reaches 1, but only while target_has is true. Since
 * target_has starts false, Update does nothing until some hook has run.
 */
using UnityEngine;

public class ADC_Animator : AutoDestructChecker
{
	public Animator checkTarget;
	/// <summary>
	/// Written by every hook from checkTarget and cleared by Update right after it subtracts, so it
	/// decides whether the next finished state may lower count.
	/// </summary>
	private bool target_has;

	public void RefreshAndCount()
	{
		// Unity's overloaded null check treats a destroyed Animator as null, so a destroyed target
		// leaves target_has false and adds nothing.
		target_has = (checkTarget != null);
		// Example: count 0, this hook makes it 1, and Update brings it back to 0 when the state
		// finishes. Calling a +1 hook twice first gives 2, and Update leaves 1, because it
		// subtracts once per cleared flag.
		if (DestructTarget != null && target_has)
			DestructTarget.count += 1;
	}

	public void MidEarlyIncrement()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 1;
	}

	public void RefreshAndCount3()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 1;
	}

	public void RefreshOnly()
	{
		target_has = (checkTarget != null);
		// This adds 0, so the hook only refreshes target_has. That refresh still matters: it
		// resets the flag that Update clears, which decides whether Update may subtract 1 again.
		if (DestructTarget != null && target_has)
			DestructTarget.count += 0;
	}

	public void RefreshAndCount4()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 1;
	}

	public void RefreshOnly2()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 0;
	}

	public void MidStageIncrement()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 1;
	}

	public void RefreshOnly3()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 0;
	}

	public void RefreshOnly4()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 0;
	}

	/// <summary>
	/// A zero-step hook called after Update has fired re-arms the flag without adding, so the next
	/// check at or past time 1 lowers count once more.
	/// </summary>
	public void OnLateFrameHook()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 0;
	}

	public void RefreshOnly6()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 0;
	}

	public void RefreshOnly7()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 0;
	}

	public void RefreshAndCount6()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 1;
	}

	public void RefreshOnly8()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 0;
	}

	public ADC_Animator()
	{
	}

	void Update()
	{
		// Both guards run before the flag is touched, so a missing DestructTarget or Animator
		// keeps target_has unchanged until both are present.
		if (DestructTarget == null)
			return;
		if (checkTarget == null)
			return;
		// Fires once when the normalized time reaches 1. A non-looping state holds there, so
		// target_has is cleared to keep later frames from changing count again.
		if (target_has && checkTarget.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
		{
			// Clearing the flag releases this component's hold exactly once, until a refresh
			// hook sets target_has again.
			target_has = false;
			// Example: AdTargetInit set count to 1, and the first frame whose normalizedTime reads
			// 1.0 or more brings it to 0.
			DestructTarget.count -= 1;
		}
	}

	public void RefreshAndCount7()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 1;
	}

	public void RefreshOnly9()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 0;
	}

	/// <summary>
	/// Override from AutoDestructChecker. Unlike the zero-step hooks it adds 1, so it both arms
	/// Update and registers the hold that Update later removes.
	/// </summary>
	public override void AdTargetInit()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 1;
	}

	public void RefreshOnly10()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 0;
	}

	public void RefreshAndCount8()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 1;
	}

	public void RefreshAndCount9()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 1;
	}

	public void HoldStageFive()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 0;
	}

	public void OnStartHook()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 1;
	}

	public void OnThresholdHook()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 0;
	}

	public void RefreshAndCount11()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 1;
	}

	public void OnTargetAssigned()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 0;
	}

	public void OnEnableHook()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 0;
	}

	public void RefreshOnly15()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 0;
	}

	public void RefreshAndCount12()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 1;
	}

	public void RefreshAndCount13()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 1;
	}

	/// <summary>
	/// Zero-step body like RefreshOnly: it rewrites target_has only, and never changes count.
	/// </summary>
	public void RefreshOnly16()
	{
		target_has = (checkTarget != null);
		if (DestructTarget != null && target_has)
			DestructTarget.count += 0;
	}
}
