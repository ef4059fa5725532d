/*
 * Plays the EventAnnounce menu's announcement sequence as hand-written coroutine state machines,
 * and also wraps the menu's background load. AnnounceFlowEnumerator keeps State and Index in
 * fields. Each step method saves State and resets it to -1, then branches. The first call picks a
 * start index. Later calls advance Index and check it against a count from Owner.m_DataAnnounce.
 * Once past the end, the step waits, plays a sound, toggles objects and calls ScreenManager.
 * AssetLoadEnumerator forwards the steps of Owner.SetBackground(null), and AssetCallbackHolder
 * writes the loaded sprites or textures into the owner's images.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public partial class EventAnnounce : BaseMenu
{ private sealed partial class AssetLoadEnumerator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
 { internal EventAnnounce Owner;
/// <summary>
/// Holds the value last read from body, so both Current properties return the same object between
/// MoveNext calls; it is null before the first step.
/// </summary>
private object current;
/// <summary>
/// Created on the first MoveNext rather than at construction, so Owner has to be set before the
/// first step; later steps keep advancing this same enumerator.
/// </summary>
private System.Collections.IEnumerator body;
/// <summary>Steps the background load (SetBackground).</summary>
public bool MoveNext() { if (body == null) body = Owner.SetBackground(null); bool more = body.MoveNext(); current = body.Current; return more; }
/// <summary>
/// Both interface Current properties read the one field, so generic and non-generic callers see the
/// same value.
/// </summary>
object System.Collections.IEnumerator.Current => current;
object System.Collections.Generic.IEnumerator<object>.Current => current;
/// <summary>
/// Body is kept once created and is never rebuilt, so replaying the load needs a new instance
/// rather than Reset.
/// </summary>
public void Reset() { throw new System.NotSupportedException(); }
/// <summary>
/// Disposing has no effect on body; a partly run SetBackground enumerator is simply left where it
/// stopped.
/// </summary>
public void Dispose() { }
private sealed partial class AssetCallbackHolder 
{ 
/// <summary>
/// Every callback reaches the menu through loader.Owner, so this must be set before any callback is
/// invoked.
/// </summary>
internal AssetLoadEnumerator loader;
/// <summary>
/// Overwritten by each image callback with the sprite it received, so it reflects only the latest
/// load.
/// </summary>
internal UnityEngine.Sprite loadedSprite;
internal void ApplyBackImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
// Puts the sprite on m_BackImg, keeps it in loadedSprite and appends id to m_uKetList on every
// call, with no check for an id already present.
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}

/// <summary>
/// Same three steps as ApplyBackImage: sprite to m_BackImg, sprite to loadedSprite, id added to
/// m_uKetList.
/// </summary>
internal void RestoreBackImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}

/// <summary>
/// Sets the render texture on the owner's m_BackBlurImg RawImage, replacing whatever texture it
/// held; m_BackImg, loadedSprite and m_uKetList are not touched.
/// </summary>
internal void ApplyBlurTexture(UnityEngine.RenderTexture texture, UnityEngine.GameObject target, UnityEngine.Vector2 size) 
{ 
UnityEngine.UI.RawImage blurImage;
blurImage = loader.Owner.m_BackBlurImg;
blurImage.texture = texture;
}

/// <summary>
/// Same body as ApplyBlurTexture: the texture goes to m_BackBlurImg.
/// </summary>
internal void SetBlurTexture(UnityEngine.RenderTexture texture, UnityEngine.GameObject target, UnityEngine.Vector2 size) 
{ 
UnityEngine.UI.RawImage blurImage;
blurImage = loader.Owner.m_BackBlurImg;
blurImage.texture = texture;
}

/// <summary>
/// Same steps as ApplyBackImage, so the sprite shown is whichever callback ran last.
/// </summary>
internal void ReplaceBackImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}

internal void AssignBlurTexture(UnityEngine.RenderTexture texture, UnityEngine.GameObject target, UnityEngine.Vector2 size) 
{ 
UnityEngine.UI.RawImage blurImage;
blurImage = loader.Owner.m_BackBlurImg;
blurImage.texture = texture;
}

internal void ShowBlurTexture(UnityEngine.RenderTexture texture, UnityEngine.GameObject target, UnityEngine.Vector2 size) 
{ 
UnityEngine.UI.RawImage blurImage;
blurImage = loader.Owner.m_BackBlurImg;
blurImage.texture = texture;
}

/// <summary>
/// Same steps as ApplyBackImage; calling several of these image callbacks adds one m_uKetList entry
/// per call.
/// </summary>
internal void SwapBackImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}

internal void ShowBackImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}

internal void UpdateBlurTexture(UnityEngine.RenderTexture texture, UnityEngine.GameObject target, UnityEngine.Vector2 size) 
{ 
UnityEngine.UI.RawImage blurImage;
blurImage = loader.Owner.m_BackBlurImg;
blurImage.texture = texture;
}

internal void RefreshBlurTexture(UnityEngine.RenderTexture texture, UnityEngine.GameObject target, UnityEngine.Vector2 size) 
{ 
UnityEngine.UI.RawImage blurImage;
blurImage = loader.Owner.m_BackBlurImg;
blurImage.texture = texture;
}

internal void ChangeBackImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}

internal void PresentBlurTexture(UnityEngine.RenderTexture texture, UnityEngine.GameObject target, UnityEngine.Vector2 size) 
{ 
UnityEngine.UI.RawImage blurImage;
blurImage = loader.Owner.m_BackBlurImg;
blurImage.texture = texture;
}

internal void AssignBackImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}

internal void UpdateBackImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}

internal void DisplayBlurTexture(UnityEngine.RenderTexture texture, UnityEngine.GameObject target, UnityEngine.Vector2 size) 
{ 
UnityEngine.UI.RawImage blurImage;
blurImage = loader.Owner.m_BackBlurImg;
blurImage.texture = texture;
}

internal void RefreshBackImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}

internal void LoadBlurTexture(UnityEngine.RenderTexture texture, UnityEngine.GameObject target, UnityEngine.Vector2 size) 
{ 
UnityEngine.UI.RawImage blurImage;
blurImage = loader.Owner.m_BackBlurImg;
blurImage.texture = texture;
}

internal void PresentBackImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}

internal void BindBlurTexture(UnityEngine.RenderTexture texture, UnityEngine.GameObject target, UnityEngine.Vector2 size) 
{ 
UnityEngine.UI.RawImage blurImage;
blurImage = loader.Owner.m_BackBlurImg;
blurImage.texture = texture;
}

internal void DisplayBackImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}

internal void SetBackImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}

internal void ChangeBlurTexture(UnityEngine.RenderTexture texture, UnityEngine.GameObject target, UnityEngine.Vector2 size) 
{ 
UnityEngine.UI.RawImage blurImage;
blurImage = loader.Owner.m_BackBlurImg;
blurImage.texture = texture;
}

internal void LoadBackImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}

internal void MountBlurTexture(UnityEngine.RenderTexture texture, UnityEngine.GameObject target, UnityEngine.Vector2 size) 
{ 
UnityEngine.UI.RawImage blurImage;
blurImage = loader.Owner.m_BackBlurImg;
blurImage.texture = texture;
}

internal void BindBackImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}

internal void AttachBlurTexture(UnityEngine.RenderTexture texture, UnityEngine.GameObject target, UnityEngine.Vector2 size) 
{ 
UnityEngine.UI.RawImage blurImage;
blurImage = loader.Owner.m_BackBlurImg;
blurImage.texture = texture;
}

internal void ReplaceBlurTexture(UnityEngine.RenderTexture texture, UnityEngine.GameObject target, UnityEngine.Vector2 size) 
{ 
UnityEngine.UI.RawImage blurImage;
blurImage = loader.Owner.m_BackBlurImg;
blurImage.texture = texture;
}

internal void SwapBlurTexture(UnityEngine.RenderTexture texture, UnityEngine.GameObject target, UnityEngine.Vector2 size) 
{ 
UnityEngine.UI.RawImage blurImage;
blurImage = loader.Owner.m_BackBlurImg;
blurImage.texture = texture;
}

internal void MountBackImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}

internal void AttachBackImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}

/// <summary>
/// Despite the card name, this writes m_BackImg exactly as ApplyBackImage does.
/// </summary>
internal void ApplyCardImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}

/// <summary>
/// Despite the panel name, this also writes m_BackImg, loadedSprite and m_uKetList like
/// ApplyBackImage.
/// </summary>
internal void ApplyPanelImage(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) 
{ 
loader.Owner.m_BackImg.sprite = sprite;
UnityEngine.Sprite applied;
applied = sprite;
loadedSprite = applied;
loader.Owner.m_uKetList.Add(id);
}
}

}

private sealed partial class AnnounceFlowEnumerator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
{ 
/// <summary>
/// Position passed to Owner.AnimationFlow. MoveNext27 and PlayResetSequence start it at 0; the
/// other three Play methods start it at 1.
/// </summary>
internal int Index;

/// <summary>
/// Menu whose data lists, animators and images every step reads; it must be set before the first
/// step.
/// </summary>
internal EventAnnounce Owner;

/// <summary>
/// Yield value: a Unity Coroutine while an entry animates, a WaitForSeconds during pauses.
/// </summary>
internal object Current;

/// <summary>
/// When true, a step that yields does not store its next State, so State stays -1 and the following
/// call returns false.
/// </summary>
internal bool IsDisposed;

/// <summary>
/// 0 starts the run, 1 means an entry animation was yielded, 2 follows the first wait, 3 follows
/// the second; any other value ends the flow. The constructor leaves it at 0.
/// </summary>
internal int State;

[System.Runtime.CompilerServices.SpecialName]
private object GetCurrentValue() 
{ 
// Returns the same Current field as the interface properties; every other ...CurrentValue method
// in this class does the same.
return Current;
}

/// <summary>
/// The interface MoveNext runs only MoveNext27. The other Play...Sequence methods share State and
/// Index but are reached only by calling them directly.
/// </summary>
public bool MoveNext() => MoveNext27();
object System.Collections.IEnumerator.Current => Current;
object System.Collections.Generic.IEnumerator<object>.Current => Current;

[System.Diagnostics.DebuggerHiddenAttribute]
public AnnounceFlowEnumerator() 
{ 
 }

[System.Diagnostics.DebuggerHiddenAttribute]
public void Reset() 
{ 
throw new System.NotSupportedException ();
}

/// <summary>
/// Runs the announcement entries in order, then waits and fades. It returns true while a step is
/// waited on and false once the flow ends.
/// </summary>
public bool MoveNext27() 
{ 
uint previousState;

// State is read and then set to -1 before branching, so any path that returns without assigning a
// new State ends the flow on the next call.
previousState = (uint)State;
State = -1;

// -1 and every unlisted value land here and report the end.
switch (previousState) { default: return false;
case 0:

// No count check on the first call: with an empty list, AnimationFlow(0) still starts before the
// bounds test in case 1.
Index = 0;

break;
case 1:

Index = Index + 1;
// Example: with 3 entries, entries 0, 1 and 2 animate in turn; after entry 2, Index becomes 3 and
// 3 <= 3 takes the fade branch.
if (Owner.m_DataAnnounce.PICAADMFGLN().Count <= Index)
{ 
// Shows the fade animator object and yields a WaitForSeconds, which Unity counts in scaled game
// time.
Owner.m_FadeAnimator.gameObject.SetActive(true);
Current = new UnityEngine.WaitForSeconds(828f);
// If a stop method ran during the animation, State stays -1, so the wait is yielded but nothing
// follows it.
if (!IsDisposed)
State = 2;

return true; 
} 

break;
case 2:

// Plays a sound effect, hides the character animator object and shows the key image before
// deciding whether to end.
SoundManager.PlaySE(4294967160u, false);
Owner.m_CharaAnimator.gameObject.SetActive(false);
Owner.m_KeyImg.gameObject.SetActive(true);
// A non-empty JHFKOKCGKLH() list ends the flow here, skipping the second wait and FadeIn; only an
// empty list continues to case 3.
if (Owner.m_DataAnnounce.JHFKOKCGKLH().Count > 0)
{ 
State = -1;
return false;
} 

Current = new UnityEngine.WaitForSeconds(483f);
if (!IsDisposed)
State = 3;

return true;

case 3:

// Last step of MoveNext27: FadeIn with a null argument, then the flow ends.
ScreenManager.FadeIn(null);
State = -1;
return false;
} 

// Shared by case 0 and by case 1 while entries remain. When this enumerator runs under
// StartCoroutine, yielding the Coroutine resumes it only after AnimationFlow(Index) completes.
Current = Owner.StartCoroutine(Owner.AnimationFlow(Index));
if (!IsDisposed)
State = 1;

return true; 
}

[System.Runtime.CompilerServices.SpecialName]
private object FetchCurrentValue() 
{ 
return Current;
}

/// <summary>
/// Marks the flow stopped and clears State, so the next step returns false. HaltFlow, Dispose,
/// CancelFlow, AbortFlow, SuspendFlow and FreezeFlow have the same effect.
/// </summary>
public void RequestStop() 
{ 
IsDisposed = true;
State = -1;
}

/// <summary>
/// Like every ThrowOn... method here, this only throws NotSupportedException.
/// </summary>
public void ThrowOnSeek() 
{ 
throw new System.NotSupportedException ();
}

public void ThrowOnRewind() 
{ 
throw new System.NotSupportedException ();
}

/// <summary>
/// Clears IsDisposed but also sets State to -1, so the next step still returns false until State is
/// set back to 0.
/// </summary>
public void ClearPause() 
{ 
IsDisposed = false;
State = -1;
}

[System.Runtime.CompilerServices.SpecialName]
private object PeekCurrentValue() 
{ 
return Current;
}

public void ResumeFlow() 
{ 
// Same two assignments as ClearPause.
IsDisposed = false;
State = -1;
}

[System.Runtime.CompilerServices.SpecialName]
private object ReadCurrentValue() 
{ 
return Current;
}

[System.Runtime.CompilerServices.SpecialName]
private object ObserveCurrentValue() 
{ 
return Current;
}

[System.Runtime.CompilerServices.SpecialName]
private object QueryCurrentValue() 
{ 
return Current;
}

public void ThrowOnInsert() 
{ 
throw new System.NotSupportedException ();
}

[System.Runtime.CompilerServices.SpecialName]
private object InspectCurrentValue() 
{ 
return Current;
}

[System.Runtime.CompilerServices.SpecialName]
private object ExposeCurrentValue() 
{ 
return Current;
}

public void ThrowOnRemove() 
{ 
throw new System.NotSupportedException ();
}

[System.Runtime.CompilerServices.SpecialName]
private object ProvideCurrentValue() 
{ 
return Current;
}

public void HaltFlow() 
{ 
IsDisposed = true;
State = -1;
}

[System.Diagnostics.DebuggerHiddenAttribute]
public void Dispose() 
{ 
IsDisposed = true;
State = -1;
}

/// <summary>
/// Unlike MoveNext27, this starts at index 1, so entry 0 is never animated by it.
/// </summary>
public bool PlayHideSequence() 
{ 
// Differs from MoveNext27 in its checks: MBKMDEEOIGM bounds the loop, the fade animator is hidden
// and the character shown, a CJDOELJJKBH() count check decides the early end, and
// ScreenManager.KJFDAJEEMFJ runs last.
uint previousState;

previousState = (uint)State;
State = -1;

switch (previousState) { default: return false;
case 0:

// Example: if MBKMDEEOIGM has 3 entries, entries 1 and 2 animate; Index 3 then meets 3 <= 3 and
// takes the wait branch.
Index = 1;

break;
case 1:

Index = Index + 1;
if (Owner.m_DataAnnounce.MBKMDEEOIGM.Count <= Index)
{ 
Owner.m_FadeAnimator.gameObject.SetActive(false);
Current = new UnityEngine.WaitForSeconds(1763f);
if (!IsDisposed)
State = 2;

return true; 
} 

break;
case 2:

SoundManager.PlaySE(4294967211u, false);
Owner.m_CharaAnimator.gameObject.SetActive(true);
Owner.m_KeyImg.gameObject.SetActive(true);
// Ends early only for more than one entry; with 0 or 1 it waits again and goes on to case 3.
if (Owner.m_DataAnnounce.CJDOELJJKBH().Count > 1)
{ 
State = -1;
return false;
} 

Current = new UnityEngine.WaitForSeconds(510f);
if (!IsDisposed)
State = 3;

return true;

case 3:

// Final step of this sequence, called with a null argument before the flow ends.
ScreenManager.KJFDAJEEMFJ(null);
State = -1;
return false;
} 

Current = Owner.StartCoroutine(Owner.AnimationFlow(Index));
if (!IsDisposed)
State = 1;

return true; 
}

public void ThrowOnReplace() 
{ 
throw new System.NotSupportedException ();
}

/// <summary>
/// Like PlayHideSequence, this starts at index 1, so entry 0 is never animated by it.
/// </summary>
public bool PlayIdleSequence() 
{ 
// Uses MBKMDEEOIGM both to bound the loop and for the end check. The fade animator, character and
// key image are all shown, and ScreenManager.LGLHMDAMHPJ runs last.
uint previousState;

previousState = (uint)State;
State = -1;

switch (previousState) { default: return false;
case 0:

Index = 1;

break;
case 1:

Index = Index + 1;
if (Owner.m_DataAnnounce.MBKMDEEOIGM.Count <= Index)
{ 
Owner.m_FadeAnimator.gameObject.SetActive(true);
Current = new UnityEngine.WaitForSeconds(604f);
if (!IsDisposed)
State = 2;

return true; 
} 

break;
case 2:

// Passes true as the second PlaySE argument, where the other sequences pass false.
SoundManager.PlaySE(4294967102u, true);
Owner.m_CharaAnimator.gameObject.SetActive(true);
Owner.m_KeyImg.gameObject.SetActive(true);
// Any non-empty MBKMDEEOIGM ends the flow here; the second wait and LGLHMDAMHPJ run only if the
// list reads empty at this point.
if (Owner.m_DataAnnounce.MBKMDEEOIGM.Count > 0)
{ 
State = -1;
return false;
} 

Current = new UnityEngine.WaitForSeconds(107f);
if (!IsDisposed)
State = 3;

return true;

case 3:

ScreenManager.LGLHMDAMHPJ(null);
State = -1;
return false;
} 

Current = Owner.StartCoroutine(Owner.AnimationFlow(Index));
if (!IsDisposed)
State = 1;

return true; 
}

public void CancelFlow() 
{ 
// Same effect as RequestStop: IsDisposed set and State cleared.
IsDisposed = true;
State = -1;
}

public void ThrowOnClear() 
{ 
throw new System.NotSupportedException ();
}

public void AbortFlow() 
{ 
IsDisposed = true;
State = -1;
}

[System.Runtime.CompilerServices.SpecialName]
private object SupplyCurrentValue() 
{ 
return Current;
}

[System.Runtime.CompilerServices.SpecialName]
private object ReturnCurrentValue() 
{ 
return Current;
}

[System.Runtime.CompilerServices.SpecialName]
private object EmitCurrentValue() 
{ 
return Current;
}

public void ThrowOnCopy() 
{ 
throw new System.NotSupportedException ();
}

public void ThrowOnMove() 
{ 
throw new System.NotSupportedException ();
}

/// <summary>
/// Starts at index 1, so entry 0 is never animated by it.
/// </summary>
public bool PlayExitSequence() 
{ 
// Loops over CJDOELJJKBH() from index 1 and hides the key image while showing the character. It
// ends early when MBKMDEEOIGM has more than one entry, and otherwise finishes with FadeIn.
uint previousState;

previousState = (uint)State;
State = -1;

switch (previousState) { default: return false;
case 0:

Index = 1;

break;
case 1:

Index = Index + 1;
// CJDOELJJKBH() is called again on every advance, so the bound follows whatever count that list
// has at each step.
if (Owner.m_DataAnnounce.CJDOELJJKBH().Count <= Index)
{ 
Owner.m_FadeAnimator.gameObject.SetActive(true);
Current = new UnityEngine.WaitForSeconds(1032f);
if (!IsDisposed)
State = 2;

return true; 
} 

break;
case 2:

SoundManager.PlaySE(4294967237u, false);
Owner.m_CharaAnimator.gameObject.SetActive(true);
Owner.m_KeyImg.gameObject.SetActive(false);
// The early-end test reads a different list (MBKMDEEOIGM) from the one that bounded the loop.
if (Owner.m_DataAnnounce.MBKMDEEOIGM.Count > 1)
{ 
State = -1;
return false;
} 

Current = new UnityEngine.WaitForSeconds(853f);
if (!IsDisposed)
State = 3;

return true;

case 3:

ScreenManager.FadeIn(null);
State = -1;
return false;
} 

Current = Owner.StartCoroutine(Owner.AnimationFlow(Index));
if (!IsDisposed)
State = 1;

return true; 
}

public void UnpauseFlow() 
{ 
// Like ClearPause, this leaves State at -1, so the flow does not continue on the next call.
IsDisposed = false;
State = -1;
}

public void ContinueFlow() 
{ 
IsDisposed = false;
State = -1;
}

public void ReleaseFlow() 
{ 
IsDisposed = false;
State = -1;
}

public void ThrowOnSort() 
{ 
throw new System.NotSupportedException ();
}

public void ProceedFlow() 
{ 
IsDisposed = false;
State = -1;
}

[System.Runtime.CompilerServices.SpecialName]
private object YieldCurrentValue() 
{ 
return Current;
}

public void ThrowOnResize() 
{ 
throw new System.NotSupportedException ();
}

[System.Runtime.CompilerServices.SpecialName]
private object ReportCurrentValue() 
{ 
return Current;
}

public void SuspendFlow() 
{ 
// Stops the flow the same way RequestStop does.
IsDisposed = true;
State = -1;
}

[System.Runtime.CompilerServices.SpecialName]
private object HandOutCurrentValue() 
{ 
return Current;
}

public void ThrowOnSwap() 
{ 
throw new System.NotSupportedException ();
}

[System.Runtime.CompilerServices.SpecialName]
private object CurrentValueAccessor() 
{ 
return Current;
}

[System.Runtime.CompilerServices.SpecialName]
private object CurrentValueReader() 
{ 
return Current;
}

[System.Runtime.CompilerServices.SpecialName]
private object CurrentValueGetter() 
{ 
return Current;
}

public void RestartFlow() 
{ 
// Clears IsDisposed and State only; Index and Current keep their last values.
IsDisposed = false;
State = -1;
}

[System.Runtime.CompilerServices.SpecialName]
private object CurrentValueSource() 
{ 
return Current;
}

public void FreezeFlow() 
{ 
// Same effect as RequestStop.
IsDisposed = true;
State = -1;
}

public void ThrowOnFlush() 
{ 
throw new System.NotSupportedException ();
}

[System.Runtime.CompilerServices.SpecialName]
private object CurrentValueHolder() 
{ 
return Current;
}

[System.Runtime.CompilerServices.SpecialName]
private object CurrentValueProbe() 
{ 
return Current;
}

[System.Runtime.CompilerServices.SpecialName]
private object CurrentValueSnapshot() 
{ 
return Current;
}

public bool PlayResetSequence() 
{ 
// Starts at index 0 like MoveNext27 and loops over JHFKOKCGKLH(). It hides the fade animator, ends
// early when PNPANMPOEFC() has more than one entry, and otherwise waits and calls LGLHMDAMHPJ.
uint previousState;

previousState = (uint)State;
State = -1;

switch (previousState) { default: return false;
case 0:

Index = 0;

break;
case 1:

Index = Index + 1;
// Example: with 2 entries, entries 0 and 1 animate; Index 2 then meets 2 <= 2 and the fade branch
// runs.
if (Owner.m_DataAnnounce.JHFKOKCGKLH().Count <= Index)
{ 
Owner.m_FadeAnimator.gameObject.SetActive(false);
Current = new UnityEngine.WaitForSeconds(1295f);
if (!IsDisposed)
State = 2;

return true; 
} 

break;
case 2:

SoundManager.PlaySE(11u, false);
Owner.m_CharaAnimator.gameObject.SetActive(true);
Owner.m_KeyImg.gameObject.SetActive(true);
// With 0 or 1 entries in PNPANMPOEFC(), the flow continues to the second wait and case 3.
if (Owner.m_DataAnnounce.PNPANMPOEFC().Count > 1)
{ 
State = -1;
return false;
} 

Current = new UnityEngine.WaitForSeconds(747f);
if (!IsDisposed)
State = 3;

return true;

case 3:

ScreenManager.LGLHMDAMHPJ(null);
State = -1;
return false;
} 

// As in the other sequences, State becomes 1 only if no stop method ran, so a stopped flow ends
// after this animation.
Current = Owner.StartCoroutine(Owner.AnimationFlow(Index));
if (!IsDisposed)
State = 1;

return true; 
}
}
}
