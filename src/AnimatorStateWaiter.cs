/*
 * Yield instruction that keeps a coroutine waiting while one animator layer stays in the state it
 * was in at construction and that state's normalized time is under 1.
 */
using UnityEngine;

public class AnimatorStateWaiter : CustomYieldInstruction
	{
		private Animator animator;
		private int stateHash;
		private int layerIndex;

		public override bool keepWaiting
		{get {
			AnimatorStateInfo a = animator.GetCurrentAnimatorStateInfo(layerIndex);
			// Switching to any other state also ends the wait, so a transition that leaves early
			// never stalls the coroutine.
			return (a.fullPathHash == stateHash && a.normalizedTime < 1f);
		}}

		public AnimatorStateWaiter(Animator animator, int layer)
		{
			Initialize(animator, layer, animator.GetCurrentAnimatorStateInfo(layer).fullPathHash);
		}

		private void Initialize(Animator animator, int layer, int stateHash)
		{
			layerIndex = layer;
			this.animator = animator;
			this.stateHash = stateHash;
		}
	}
