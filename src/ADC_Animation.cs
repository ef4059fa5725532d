/*
 * Adds one to DestructTarget's count while the watched animation plays, and subtracts one when it
 * stops.
 */
using UnityEngine;

public class ADC_Animation : AutoDestructChecker 
{	
	public Animation checkTarget;
	
	bool wasPlaying = false;
	void Update()
	{
		if(null == DestructTarget)
		{
			return;
		}
		if(null == checkTarget)
		{
			return;
		}
		if(checkTarget.isPlaying != wasPlaying)
		{
			wasPlaying = wasPlaying == false;
			DestructTarget.count += wasPlaying?1:-1;
		}
	}
	public override void AdTargetInit()
	{
		// Any assigned target counts as playing at init, and Update corrects this on the next
		// frame if it is not.
		wasPlaying = null != checkTarget;
		if(null != DestructTarget && wasPlaying)
		{
			DestructTarget.count ++;
		}
	}
}
