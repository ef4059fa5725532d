/*
 * Animates a GameObject's local scale, rotation and position as a hand-written coroutine state
 * machine. The outer enumerator holds the target, the mover whose StartCoroutine runs the work,
 * and a duration. It also holds a start value plus a step for each of the three transform parts.
 * On its first MoveNext it copies those vectors into a PoseKeyframe and passes Duration and the
 * keyframe's ApplyPoseStep01 to TweenRunner.BFKDLNKGAFD. It then starts the result as a coroutine
 * and yields the returned Coroutine, so a caller that yields this enumerator waits for that inner
 * run before the second MoveNext ends the sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class UtilObjectMove : MonoBehaviour {
    private sealed partial class PoseLerpEnumerator : IEnumerator, System.IDisposable, IEnumerator<object> {
        /// <summary>The object posed, the mover that runs the tween, and the pose's start and step.</summary>
        internal GameObject AHMEGPJLBHK;
        /// <summary>
        /// Its StartCoroutine runs the inner tween, so that coroutine belongs to this component
        /// rather than to the posed object.
        /// </summary>
        internal UtilObjectMove Owner;
        /// <summary>
        /// Passed unchanged to TweenRunner.BFKDLNKGAFD; nothing here checks it for zero or negative
        /// values.
        /// </summary>
        internal float Duration;
        /// <summary>
        /// Each Step is the full change over the tween, not a per-frame increment: at progress p
        /// the value is Start + Step * p. These values are copied into the keyframe on the first
        /// MoveNext, so edits made after that do not reach the running tween.
        /// </summary>
        internal Vector3 StartScale, ScaleStep, StartEulerAngles, EulerAngleStep, StartPosition, PositionStep;
        /// <summary>
        /// Null until the first MoveNext, then the Coroutine handle of the inner tween; it is not
        /// cleared when the sequence ends.
        /// </summary>
        internal object CurrentValue;
        /// <summary>
        /// 0 means not started, 1 means the tween has been launched and yielded, and -1 means
        /// finished or disposed; only 0 does any work in MoveNext.
        /// </summary>
        internal int State;
        /// <summary>
        /// Holds the copied start and step vectors plus a back reference to this enumerator, which
        /// the callback uses to reach the posed object.
        /// </summary>
        private PoseKeyframe keyframe;
        /// <summary>
        /// Typed as object so the yielded Coroutine can pass through both the generic and the
        /// non-generic enumerator interfaces.
        /// </summary>
        public object Current => CurrentValue;
        /// <summary>State 0 tweens the pose from start to start plus step over Duration; state 1 ends.</summary>
        public bool MoveNext() {
            // State is read and then forced to -1 before any work, so if the steps below throw,
            // later calls return false instead of starting a second tween.
            int state = State;
            State = -1;
            // A call after the yield sees 1 and returns false. In Unity an outer coroutine makes
            // that call only once the yielded Coroutine has finished, so the sequence ends after
            // the tween.
            if (state != 0) return false;
            // Vector3 is a struct, so these assignments copy the values. AHMEGPJLBHK is not copied
            // and is read through owner on every callback.
            keyframe = new PoseKeyframe { owner = this, StartScale = StartScale, ScaleStep = ScaleStep, StartEulerAngles = StartEulerAngles, EulerAngleStep = EulerAngleStep, StartPosition = StartPosition, PositionStep = PositionStep };
            // The coroutine starts at once on Owner, and its Coroutine handle becomes Current,
            // which is what makes a yielding caller wait for it.
            CurrentValue = Owner.StartCoroutine(TweenRunner.BFKDLNKGAFD(Duration, keyframe.ApplyPoseStep01, null));
            // Set only after StartCoroutine returns, so the next MoveNext falls through to false.
            State = 1;
            return true;
        }
        /// <summary>
        /// Marks the sequence finished so a later MoveNext returns false; a tween already started
        /// on Owner is not stopped here.
        /// </summary>
        public void Dispose() { State = -1; }
        /// <summary>
        /// Restarting is not supported; running the pose again needs a fresh enumerator with State
        /// 0.
        /// </summary>
        public void Reset() { throw new System.NotSupportedException(); }
        private sealed partial class PoseKeyframe {
            /// <summary>
            /// Read on every call, so the current value of AHMEGPJLBHK is used; if it is reassigned
            /// mid-tween, the remaining steps move the new object.
            /// </summary>
            internal PoseLerpEnumerator owner;
            internal Vector3 StartScale, ScaleStep, StartEulerAngles, EulerAngleStep, StartPosition, PositionStep;
            /// <summary>
            /// Worked example: StartScale (1,1,1), ScaleStep (1,0,0) and progress 0.5 give
            /// localScale (1.5,1,1). Progress 0 gives the start pose and progress 1 gives start
            /// plus step. Values outside 0..1 are not clamped here, so they extrapolate past either
            /// end.
            /// </summary>
            internal void ApplyPoseStep01(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                // Euler angles are interpolated per component, so the rotation follows the step's
                // sign and size rather than the shortest arc: start 350 with step 20 gives 360 at
                // progress 0.5 and 370 at 1.
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                // Local position is relative to the parent, so moving the parent during the tween
                // carries the object along on top of this offset.
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            /// <summary>
            /// Same formula as ApplyPoseStep01. The three writes are independent, so a zero step
            /// leaves that part at its start value for every progress.
            /// </summary>
            internal void ApplyPoseStep02(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep03(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep04(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            /// <summary>
            /// Same formula again; a negative ScaleStep larger than the start scale drives
            /// localScale through zero to a negative, mirrored scale as progress nears 1.
            /// </summary>
            internal void ApplyPoseStep05(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep06(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep07(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep08(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            /// <summary>
            /// Same formula; because the start values are captured once, calling this after the
            /// object was moved elsewhere snaps it back onto the start-plus-step path.
            /// </summary>
            internal void ApplyPoseStep09(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep10(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep11(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep12(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep13(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep14(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            /// <summary>
            /// Same formula; the result depends only on progress and the captured vectors, so
            /// repeated calls with one progress value give the same pose.
            /// </summary>
            internal void ApplyPoseStep15(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep16(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep17(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep18(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep19(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            /// <summary>
            /// Same formula; if AHMEGPJLBHK has been destroyed, reading its transform here fails
            /// rather than skipping the step.
            /// </summary>
            internal void ApplyPoseStep20(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep21(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep22(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep23(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep24(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep25(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep26(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            internal void ApplyPoseStep27(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
            /// <summary>
            /// Same formula again; each call writes scale, then rotation, then position, so all
            /// three parts come from the same progress within one call.
            /// </summary>
            internal void ApplyPoseStep28(float progress) {
                owner.AHMEGPJLBHK.transform.localScale = StartScale + ScaleStep * progress;
                owner.AHMEGPJLBHK.transform.localEulerAngles = StartEulerAngles + EulerAngleStep * progress;
                owner.AHMEGPJLBHK.transform.localPosition = StartPosition + PositionStep * progress;
            }
        }
    }
}
