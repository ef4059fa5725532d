/*
 * Runs the steps of a battle loading sequence as a hand-written enumerator nested inside
 * BattleManager. MoveNext forwards to the owner's _FinishBattle routine and copies its Current
 * into CurrentHandle, which both Current properties and every GetCurrentObject helper return. Each
 * MoveNextLoad method is a separate switch over State. State 0 builds a fresh CutInClosure with an
 * empty Hashtable and starts a SpriteLoader coroutine on the owner; that coroutine's callback
 * fills the table, and a later state either starts a second load or passes the table to
 * BattleCutInManager.StartCutIn along with a closure method that sets the owner's m_ModeState.
 * Dispose and MarkDisposed set IsPaused and park State at -1, which falls into each switch's
 * default branch and does nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager> {

private sealed partial class BattleLoadEnumerator : IEnumerator, IDisposable, IEnumerator<object> {

   /// <summary>
   /// Leaves every field at its default, so State starts at 0, the branch that builds the load
   /// context. Owner must be assigned before MoveNext or any MoveNextLoad call, because each of
   /// them dereferences it.
   /// </summary>
   public BattleLoadEnumerator() {

   }

   /// <summary>
   /// The BattleManager whose coroutines, result data, resource key list and mode state this
   /// enumerator works on; closure callbacks reach it through Owner.Owner.
   /// </summary>
   internal BattleManager Owner;
   /// <summary>
   /// Step index for the MoveNextLoad methods. Each of them saves it and then sets it to -1 before
   /// switching, so a step moves on only when its branch writes a new value.
   /// </summary>
   internal int State;
   /// <summary>
   /// Set to true by Dispose and MarkDisposed and cleared by the ResetState methods. While it is
   /// true, a load step still runs its current case, but State stays at -1 afterwards.
   /// </summary>
   internal bool IsPaused;
   /// <summary>
   /// Last yielded value: the Coroutine returned by StartCoroutine in the load steps, or the inner
   /// routine's Current after MoveNext.
   /// </summary>
   private object CurrentHandle;
   /// <summary>
   /// Replaced on every state-0 entry, so sprites and parameters gathered in an earlier pass are
   /// dropped rather than merged.
   /// </summary>
   private CutInClosure LoadContext;
   /// <summary>
   /// Created lazily by the first MoveNext and kept afterwards; none of the reset methods clears
   /// it, so the inner routine is never restarted.
   /// </summary>
   private IEnumerator routine;
   // The readable loader is BattleManager._FinishBattle; this enumerator runs it.
   public bool MoveNext() { routine ??= Owner._FinishBattle(); bool more = routine.MoveNext(); CurrentHandle = routine.Current; return more; }
   /// <summary>
   /// Both Current implementations return the same field.
   /// </summary>
   object IEnumerator<object>.Current => CurrentHandle;
   /// <summary>
   /// Delegates to ResetUnsupported, so a Reset through the IEnumerator interface always throws
   /// NotSupportedException.
   /// </summary>
   void IEnumerator.Reset() => ResetUnsupported();

   /// <summary>
   /// From state 0 it starts the first sprite load and moves to 1 unless paused. In state 1, if
   /// CFIFEBDMEJN.LDIMPGGLPEE equals 1, it starts a second load; otherwise it shows the arena event
   /// cut-in. Every branch returns false, so the return value does not tell the caller whether more
   /// steps remain.
   /// </summary>
   public bool MoveNextLoadEnemies() {
      int previousState = this.State;
      // Clearing State before the switch means any path that does not reassign it, including an
      // exception thrown by StartCoroutine or the cut-in call, leaves the enumerator at -1.
      this.State = -1;
      switch (previousState) {
         case 0:
            // A new closure per run gives each load its own table and back-reference; the callback
            // below is bound to this instance.
            this.LoadContext = new CutInClosure();
            this.LoadContext.Owner = this;
            this.LoadContext.ResultParams = new Hashtable();
            // StartCoroutine returns at once and the callback fires later, once per loaded entry,
            // so ResultParams fills after this method has returned. Nothing in this method waits
            // for it.
            this.CurrentHandle = this.Owner.StartCoroutine(SpriteLoader.LoadEntries(this.Owner.m_ResultData.EALJEPFHJAO().MOIHOADPAHB(), this.LoadContext.AddSelectedCardEntries));
            // Only an enumerator that is not paused advances. A paused one has already been set to
            // -1 above.
            if (!this.IsPaused) {
               this.State = 1;
            }

            return false;
         case 1:
            // The comparison reads the result data at the moment of this step, not at the time
            // state 0 ran.
            if (this.Owner.m_ResultData.CFIFEBDMEJN.LDIMPGGLPEE == 1) {
               this.CurrentHandle = this.Owner.StartCoroutine(SpriteLoader.LoadEntries(this.Owner.m_ResultData.JJKLCJIEGEP().HGHGBDEGFBG(), this.LoadContext.AddSimpleUserData));
               if (!this.IsPaused) {
                  this.State = 3;
               }

               return false;
            }

            // Hands over the table collected so far. SetModeWait is passed as a delegate, so the
            // phase changes only when BattleCutInManager invokes it.
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BattleCutinArenaEvent, this.LoadContext.ResultParams, this.LoadContext.SetModeWait);
            this.State = -1;
            return false;
         // No branch of this method sets State to 2, so this case runs only when State is set to 2
         // from outside the method.
         case 2:
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BattleCutInGachaEvent, this.LoadContext.ResultParams, this.LoadContext.SetModeToStepFour);
            this.State = -1;
            return false;
         default:
            return false;
      }
   }

   /// <summary>
   /// Clears the pause flag but sets State to -1 rather than 0. A later MoveNextLoad call therefore
   /// hits the default branch until State is set to 0 again.
   /// </summary>
   public void ResetStateAgain() {
      this.IsPaused = false;
      this.State = -1;
   }

   /// <summary>
   /// All GetCurrentObject helpers return the same CurrentHandle as the Current properties.
   /// </summary>
   private object GetCurrentObjectE() {
      return this.CurrentHandle;
   }

   /// <summary>
   /// Same switch shape, with a different data source and callbacks. After the first load it writes
   /// 0 back to State when not paused, so the next call runs case 0 again with a fresh closure and
   /// another load. Every branch returns false.
   /// </summary>
   public bool MoveNextLoadBanner() {
      int previousState = this.State;
      this.State = -1;
      switch (previousState) {
         case 0:
            this.LoadContext = new CutInClosure();
            this.LoadContext.Owner = this;
            this.LoadContext.ResultParams = new Hashtable();
            this.CurrentHandle = this.Owner.StartCoroutine(SpriteLoader.LoadEntries(this.Owner.m_ResultData.MHPIBPINILD().CJNGOGPKBLM(), this.LoadContext.AddPurchaseCancelledPopup));
            if (!this.IsPaused) {
               this.State = 0;
            }

            return false;
         case 1:
            // Goes to the second load when LDIMPGGLPEE of JJKLCJIEGEP() equals 0; any other value
            // shows the union battle cut-in instead.
            if (this.Owner.m_ResultData.JJKLCJIEGEP().LDIMPGGLPEE == 0) {
               this.CurrentHandle = this.Owner.StartCoroutine(SpriteLoader.LoadEntries(this.Owner.m_ResultData.EALJEPFHJAO().BOPAKPPIMAC, this.LoadContext.AddRaidBossType));
               if (!this.IsPaused) {
                  this.State = 1;
               }

               return false;
            }

            // SetMainLoopState runs as the cut-in callback, so the owner's phase changes only when
            // the cut-in invokes it.
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BattleCutinUnionBatlle, this.LoadContext.ResultParams, this.LoadContext.SetMainLoopState);
            this.State = -1;
            return false;
         case 2:
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BattleCutInGenshiMwm, this.LoadContext.ResultParams, this.LoadContext.SetTurnEndWaitState);
            this.State = -1;
            return false;
         default:
            return false;
      }
   }

   private object GetCurrentObjectB() {
      return this.CurrentHandle;
   }

   private object GetCurrentObjectG() {
      return this.CurrentHandle;
   }

   /// <summary>
   /// Does the same as Dispose: it pauses and parks State at -1.
   /// </summary>
   public void MarkDisposed() {
      this.IsPaused = true;
      this.State = -1;
   }

   /// <summary>
   /// Returns false after starting a load and true after a cut-in has started or from the default
   /// branch. Both loads write 0 back to State when not paused.
   /// </summary>
   public bool MoveNextLoadResults() {
      int previousState = this.State;
      this.State = -1;
      switch (previousState) {
         case 0:
            this.LoadContext = new CutInClosure();
            this.LoadContext.Owner = this;
            this.LoadContext.ResultParams = new Hashtable();
            this.CurrentHandle = this.Owner.StartCoroutine(SpriteLoader.LoadEntries(this.Owner.m_ResultData.JJKLCJIEGEP().GDNHMEOPCDB(), this.LoadContext.AddSelectedCardEntries));
            if (!this.IsPaused) {
               this.State = 0;
            }

            return false;
         case 1:
            // Branches on LCONMIBCENL() of EALJEPFHJAO(): 0 starts a second load, and any other
            // value starts the full cut-in.
            if (this.Owner.m_ResultData.EALJEPFHJAO().LCONMIBCENL() == 0) {
               this.CurrentHandle = this.Owner.StartCoroutine(SpriteLoader.LoadEntries(this.Owner.m_ResultData.CFIFEBDMEJN.KGGGMCILJOJ(), this.LoadContext.AddFriendSortPopupTitle));
               if (!this.IsPaused) {
                  this.State = 0;
               }

               return false;
            }

            // After this cut-in completes, SetModeToStepFiveAgain moves the owner to
            // BattlePhase.Result.
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BattleCutInGenshiOnlyFull, this.LoadContext.ResultParams, this.LoadContext.SetModeToStepFiveAgain);
            this.State = -1;
            return true;
         case 2:
            // FinishMode moves the owner to BattlePhase.End once this cut-in invokes it.
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BattleCutInArenaAppend, this.LoadContext.ResultParams, this.LoadContext.FinishMode);
            this.State = -1;
            return true;
         default:
            return true;
      }
   }

   private object GetCurrentObjectD() {
      return this.CurrentHandle;
   }

   private object GetCurrentObjectI() {
      return this.CurrentHandle;
   }

   private object GetCurrentObjectH() {
      return this.CurrentHandle;
   }

   private object GetCurrentObjectJ() {
      return this.CurrentHandle;
   }

   private object GetCurrentObjectA() {
      return this.CurrentHandle;
   }

   private object GetCurrentObjectC() {
      return this.CurrentHandle;
   }

   private object GetCurrentObjectF() {
      return this.CurrentHandle;
   }

   /// <summary>
   /// The non-generic Current returns the same field as the generic one.
   /// </summary>
   object IEnumerator.Current {
      get {
         return this.CurrentHandle;
      }
   }

   /// <summary>
   /// All four ResetUnsupported variants throw NotSupportedException unconditionally.
   /// </summary>
   public void ResetUnsupportedAgain() {
      throw new NotSupportedException();
   }

   public void ResetUnsupportedFourth() {
      throw new NotSupportedException();
   }

   /// <summary>
   /// Does the same as ResetStateAgain: it unpauses but leaves State at -1.
   /// </summary>
   public void ResetState() {
      this.IsPaused = false;
      this.State = -1;
   }

   public void ResetUnsupported() {
      throw new NotSupportedException();
   }

   public void ResetUnsupportedThird() {
      throw new NotSupportedException();
   }

   /// <summary>
   /// Only changes flags. It neither stops coroutines already started on Owner nor touches the
   /// inner routine, whose loads keep filling the current table.
   /// </summary>
   public void Dispose() {
      this.IsPaused = true;
      this.State = -1;
   }

   /// <summary>
   /// State 0 loads and moves to 1. In state 1, EBFDHFCLNDG() of AMIGIMIAHFE() equal to 0 starts a
   /// second load and writes 4; otherwise it starts the bust-up cut-in. It returns false while
   /// loading and true after a cut-in or from the default branch.
   /// </summary>
   public bool MoveNextLoadRaid() {
      int previousState = this.State;
      this.State = -1;
      switch (previousState) {
         case 0:
            this.LoadContext = new CutInClosure();
            this.LoadContext.Owner = this;
            this.LoadContext.ResultParams = new Hashtable();
            this.CurrentHandle = this.Owner.StartCoroutine(SpriteLoader.LoadEntries(this.Owner.m_ResultData.MHPIBPINILD().CJNGOGPKBLM(), this.LoadContext.AddSelectedCardEntries));
            if (!this.IsPaused) {
               this.State = 1;
            }

            return false;
         case 1:
            // Reads AMIGIMIAHFE() at this step, so a change to the result data made between calls
            // affects which branch runs.
            if (this.Owner.m_ResultData.AMIGIMIAHFE().EBFDHFCLNDG() == 0) {
               this.CurrentHandle = this.Owner.StartCoroutine(SpriteLoader.LoadEntries(this.Owner.m_ResultData.MHPIBPINILD().BOPAKPPIMAC, this.LoadContext.AddFriendSortPopupTitle));
               if (!this.IsPaused) {
                  this.State = 4;
               }

               return false;
            }

            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BattleCutinGenshiOnlyBustUp, this.LoadContext.ResultParams, this.LoadContext.SetStartState);
            this.State = -1;
            return true;
         case 2:
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BattleCutinmyUr, this.LoadContext.ResultParams, this.LoadContext.FinishMode);
            this.State = -1;
            return true;
         default:
            return true;
      }
   }

   /// <summary>
   /// Every branch returns true, so the return value never signals the end. State 0 reads the
   /// AHLGDBJONCH property directly rather than calling a method.
   /// </summary>
   public bool MoveNextLoadArea() {
      int previousState = this.State;
      this.State = -1;
      switch (previousState) {
         case 0:
            this.LoadContext = new CutInClosure();
            this.LoadContext.Owner = this;
            this.LoadContext.ResultParams = new Hashtable();
            this.CurrentHandle = this.Owner.StartCoroutine(SpriteLoader.LoadEntries(this.Owner.m_ResultData.CFIFEBDMEJN.AHLGDBJONCH, this.LoadContext.AddAreaEntries));
            if (!this.IsPaused) {
               this.State = 1;
            }

            return true;
         case 1:
            // If BCDJLKLIJLC() equals 0, a second load follows and State becomes 7; otherwise the
            // region cut-in runs and SetModeToStepFourAgain moves the owner to Whiteout.
            if (this.Owner.m_ResultData.CFIFEBDMEJN.BCDJLKLIJLC() == 0) {
               this.CurrentHandle = this.Owner.StartCoroutine(SpriteLoader.LoadEntries(this.Owner.m_ResultData.EALJEPFHJAO().KGGGMCILJOJ(), this.LoadContext.AddSimpleUserData));
               if (!this.IsPaused) {
                  this.State = 7;
               }

               return true;
            }

            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BattleCutInRagionOnly, this.LoadContext.ResultParams, this.LoadContext.SetModeToStepFourAgain);
            this.State = -1;
            return true;
         case 2:
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BattleCutinRagion, this.LoadContext.ResultParams, this.LoadContext.SetLoseState);
            this.State = -1;
            return true;
         default:
            return true;
      }
   }

   /// <summary>
   /// Its first load uses AddRaidSpriteEntries, which stores a WhiteoutStart callback in the table
   /// next to the sprite. Every branch returns false.
   /// </summary>
   public bool MoveNextLoadRank() {
      int previousState = this.State;
      this.State = -1;
      switch (previousState) {
         case 0:
            this.LoadContext = new CutInClosure();
            this.LoadContext.Owner = this;
            this.LoadContext.ResultParams = new Hashtable();
            this.CurrentHandle = this.Owner.StartCoroutine(SpriteLoader.LoadEntries(this.Owner.m_ResultData.MHPIBPINILD().GDNHMEOPCDB(), this.LoadContext.AddRaidSpriteEntries));
            if (!this.IsPaused) {
               this.State = 0;
            }

            return false;
         case 1:
            // A value of 0 from LCONMIBCENL() starts the event-time load; anything else starts the
            // bottle cut-in with SetStartStateC as its callback.
            if (this.Owner.m_ResultData.AMIGIMIAHFE().LCONMIBCENL() == 0) {
               this.CurrentHandle = this.Owner.StartCoroutine(SpriteLoader.LoadEntries(this.Owner.m_ResultData.MHPIBPINILD().HGHGBDEGFBG(), this.LoadContext.AddEventTimeEntries));
               if (!this.IsPaused) {
                  this.State = 3;
               }

               return false;
            }

            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BattleCutInCorestSBottle, this.LoadContext.ResultParams, this.LoadContext.SetStartStateC);
            this.State = -1;
            return false;
         case 2:
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BattleCutInGashiBgm, this.LoadContext.ResultParams, this.LoadContext.FinishMode);
            this.State = -1;
            return false;
         default:
            return false;
      }
   }

   /// <summary>
   /// Every branch returns true. State 0 writes 0 back to State when not paused, so repeated calls
   /// keep starting new loads with fresh closures.
   /// </summary>
   public bool MoveNextLoadStory() {
      int previousState = this.State;
      this.State = -1;
      switch (previousState) {
         case 0:
            this.LoadContext = new CutInClosure();
            this.LoadContext.Owner = this;
            this.LoadContext.ResultParams = new Hashtable();
            this.CurrentHandle = this.Owner.StartCoroutine(SpriteLoader.LoadEntries(this.Owner.m_ResultData.MHPIBPINILD().CJNGOGPKBLM(), this.LoadContext.AddUserDeckAndUnitSave));
            if (!this.IsPaused) {
               this.State = 0;
            }

            return true;
         case 1:
            // BCDJLKLIJLC() of AMIGIMIAHFE() decides the branch: 0 starts a second load and writes
            // 4, anything else starts the law mark cut-in.
            if (this.Owner.m_ResultData.AMIGIMIAHFE().BCDJLKLIJLC() == 0) {
               this.CurrentHandle = this.Owner.StartCoroutine(SpriteLoader.LoadEntries(this.Owner.m_ResultData.AMIGIMIAHFE().HGHGBDEGFBG(), this.LoadContext.AddEventTypeEntries));
               if (!this.IsPaused) {
                  this.State = 4;
               }

               return true;
            }

            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BattleCutInLawMark, this.LoadContext.ResultParams, this.LoadContext.SetModeToStepFiveAgain);
            this.State = -1;
            return true;
         case 2:
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BattleCutInGashiEx, this.LoadContext.ResultParams, this.LoadContext.SetStartStateD);
            this.State = -1;
            return true;
         default:
            return true;
      }
   }

   /// <summary>
   /// Returns true after starting a load and false after a cut-in or from the default branch, the
   /// opposite of MoveNextLoadResults.
   /// </summary>
   public bool MoveNextLoadUnion() {
      int previousState = this.State;
      this.State = -1;
      switch (previousState) {
         case 0:
            this.LoadContext = new CutInClosure();
            this.LoadContext.Owner = this;
            this.LoadContext.ResultParams = new Hashtable();
            this.CurrentHandle = this.Owner.StartCoroutine(SpriteLoader.LoadEntries(this.Owner.m_ResultData.CFIFEBDMEJN.MOIHOADPAHB(), this.LoadContext.AddCharaMiniTutorial));
            if (!this.IsPaused) {
               this.State = 1;
            }

            return true;
         case 1:
            // When BCDJLKLIJLC() is 0, the union background is loaded and State becomes 5;
            // otherwise the raid-only cut-in runs and SetModeToStepFive later sets Result.
            if (this.Owner.m_ResultData.EALJEPFHJAO().BCDJLKLIJLC() == 0) {
               this.CurrentHandle = this.Owner.StartCoroutine(SpriteLoader.LoadEntries(this.Owner.m_ResultData.EALJEPFHJAO().BOPAKPPIMAC, this.LoadContext.AddBackgroundEntries));
               if (!this.IsPaused) {
                  this.State = 5;
               }

               return true;
            }

            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BattleCutinUnionRaidOnly, this.LoadContext.ResultParams, this.LoadContext.SetModeToStepFive);
            this.State = -1;
            return false;
         case 2:
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BattleCutinUnionRaid, this.LoadContext.ResultParams, this.LoadContext.SetStartStateD);
            this.State = -1;
            return false;
         default:
            return false;
      }
   }

   private sealed partial class CutInClosure {
      /// <summary>
      /// The enumerator that created this closure; every callback goes through Owner.Owner to reach
      /// BattleManager.
      /// </summary>
      internal BattleLoadEnumerator Owner;
      /// <summary>
      /// Shared by every Add callback of one run and passed to the cut-in. Hashtable.Add throws
      /// ArgumentException on a duplicate key, so a callback firing twice into the same table
      /// throws on its second call.
      /// </summary>
      internal Hashtable ResultParams;

      /// <summary>
      /// Set methods take no arguments so they fit the cut-in completion callback; each one writes
      /// a single BattlePhase to the owner.
      /// </summary>
      internal void SetModeWait() {
         this.Owner.Owner.m_ModeState = BattleManager.BattlePhase.Wait;
      }

      /// <summary>
      /// Add methods match the SpriteLoader callback signature. Each one appends the resource key
      /// to the owner's m_EnemyResKeyList and then adds two entries to the shared table.
      /// </summary>
      internal void AddEventTimeEntries(ulong resourceKey, ResourceHandle handle, Sprite sprite) {
         this.Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
         Hashtable table = this.ResultParams;
         table.Add("beginnerMission", sprite);
         // The value is read when the sprite arrives, not when the load was started.
         table.Add("event_time", this.Owner.Owner.m_ResultData.EALJEPFHJAO().LCONMIBCENL());
      }

      internal void AddBottleTypeEntries(ulong resourceKey, ResourceHandle handle, Sprite sprite) {
         this.Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
         Hashtable table = this.ResultParams;
         table.Add("cdf_icon_corest_{0}_{1}", sprite);
         table.Add("bottleType", this.Owner.Owner.m_ResultData.MHPIBPINILD().LDIMPGGLPEE);
      }

      internal void AddUserBpEntries(ulong resourceKey, ResourceHandle handle, Sprite sprite) {
         this.Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
         Hashtable table = this.ResultParams;
         // Binds WhiteoutStart on the owner into an Action stored in the table, next to the sprite
         // under its own key.
         table.Add("ur", new Action(this.Owner.Owner.WhiteoutStart));
         table.Add("user_bp", sprite);
      }

      /// <summary>
      /// FinishMode and SetModeEnd both set BattlePhase.End.
      /// </summary>
      internal void FinishMode() {
         this.Owner.Owner.m_ModeState = BattleManager.BattlePhase.End;
      }

      internal void AddRankTextEntries(ulong resourceKey, ResourceHandle handle, Sprite sprite) {
         this.Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
         Hashtable table = this.ResultParams;
         table.Add("00", sprite);
         table.Add("rankText", this.Owner.Owner.m_ResultData.MHPIBPINILD().LCONMIBCENL());
      }

      internal void AddRaidSpriteEntries(ulong resourceKey, ResourceHandle handle, Sprite sprite) {
         this.Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
         Hashtable table = this.ResultParams;
         table.Add("WhiteoutStCb", new Action(this.Owner.Owner.WhiteoutStart));
         table.Add("raid_spr", sprite);
      }

      internal void AddAreaEntries(ulong resourceKey, ResourceHandle handle, Sprite sprite) {
         this.Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
         Hashtable table = this.ResultParams;
         table.Add("areaID", new Action(this.Owner.Owner.WhiteoutStart));
         table.Add("id", sprite);
      }

      /// <summary>
      /// SetModeToStepFive and SetModeToStepFiveAgain both set BattlePhase.Result.
      /// </summary>
      internal void SetModeToStepFive() {
         this.Owner.Owner.m_ModeState = BattleManager.BattlePhase.Result;
      }

      internal void AddEventMovieEntries(ulong resourceKey, ResourceHandle handle, Sprite sprite) {
         this.Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
         Hashtable table = this.ResultParams;
         table.Add("eventMovieData", sprite);
         table.Add("skill", this.Owner.Owner.m_ResultData.CFIFEBDMEJN.LDIMPGGLPEE);
      }

      /// <summary>
      /// SetModeToStepFour and SetModeToStepFourAgain both set BattlePhase.Whiteout.
      /// </summary>
      internal void SetModeToStepFour() {
         this.Owner.Owner.m_ModeState = BattleManager.BattlePhase.Whiteout;
      }

      internal void AddInfoTimeEntries(ulong resourceKey, ResourceHandle handle, Sprite sprite) {
         this.Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
         Hashtable table = this.ResultParams;
         table.Add("common_alert", sprite);
         table.Add("info_time", this.Owner.Owner.m_ResultData.CFIFEBDMEJN.EBFDHFCLNDG());
      }

      internal void AddBackgroundEntries(ulong resourceKey, ResourceHandle handle, Sprite sprite) {
         this.Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
         Hashtable table = this.ResultParams;
         table.Add("event/unionbattle/background_01", sprite);
         table.Add("bgm", this.Owner.Owner.m_ResultData.AMIGIMIAHFE().LDIMPGGLPEE);
      }

      /// <summary>
      /// Used for the first load of the enemies, results and raid sequences, so each of those
      /// tables gets the same two keys.
      /// </summary>
      internal void AddSelectedCardEntries(ulong resourceKey, ResourceHandle handle, Sprite sprite) {
         this.Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
         Hashtable table = this.ResultParams;
         table.Add("selected_card_param", new Action(this.Owner.Owner.WhiteoutStart));
         table.Add("afterMaxFollow", sprite);
      }

      internal void SetModeToStepFourAgain() {
         this.Owner.Owner.m_ModeState = BattleManager.BattlePhase.Whiteout;
      }

      internal void AddActivityEntries(ulong resourceKey, ResourceHandle handle, Sprite sprite) {
         this.Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
         Hashtable table = this.ResultParams;
         table.Add("no parent object", sprite);
         table.Add("currentActivity", this.Owner.Owner.m_ResultData.AMIGIMIAHFE().LDIMPGGLPEE);
      }

      internal void AddEventTypeEntries(ulong resourceKey, ResourceHandle handle, Sprite sprite) {
         this.Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
         Hashtable table = this.ResultParams;
         // Uses the key "id", which AddAreaEntries also uses. Both callbacks firing into one table
         // would make the second Add throw.
         table.Add("id", sprite);
         table.Add("event_type", this.Owner.Owner.m_ResultData.CFIFEBDMEJN.BCDJLKLIJLC());
      }

      /// <summary>
      /// The only method here that sets BattlePhase.Whiteout2.
      /// </summary>
      internal void SetModeToStepSeven() {
         this.Owner.Owner.m_ModeState = BattleManager.BattlePhase.Whiteout2;
      }

      internal void AddMstUnionEntries(ulong resourceKey, ResourceHandle handle, Sprite sprite) {
         this.Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
         Hashtable table = this.ResultParams;
         table.Add("mstUnionID", new Action(this.Owner.Owner.WhiteoutStart));
         table.Add("option_menu_button_news", sprite);
      }

      internal void SetModeEnd() {
         this.Owner.Owner.m_ModeState = BattleManager.BattlePhase.End;
      }

      internal void SetModeToStepFiveAgain() {
         this.Owner.Owner.m_ModeState = BattleManager.BattlePhase.Result;
      }

      /// <summary>
      /// Stores the owner's WhiteoutStart callback under one key and the loaded sprite under
      /// "label".
      /// </summary>
      internal void AddStoryListEntries(ulong resourceKey, ResourceHandle handle, Sprite sprite) {
         this.Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
         Hashtable table = this.ResultParams;
         table.Add("story/eventStoryList", new Action(this.Owner.Owner.WhiteoutStart));
         table.Add("label", sprite);
      }
   }
}

}
