/*
 * Base Unity component for a grid item that holds an icon image, a flag and an index. It declares
 * a long set of empty virtual hooks for input, lifecycle, drag, focus, editing and state events.
 * Each hook has an empty body, so a subclass gets behaviour only by overriding it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseGridItem : MonoBehaviour{

	/// <summary>
	/// Protected so subclasses can read and set it. No code here assigns it, so it stays false by
	/// default.
	/// </summary>
	protected bool Emphasized;
	
	private bool isItemMenuToggle;
	
	/// <summary>
	/// Serialized so the Image can be assigned in the Unity inspector while staying hidden from
	/// other classes.
	/// </summary>
	[SerializeField] protected Image m_Icon;
	
	public virtual void OnPointerDown(){}
	
	public virtual void OnPointerUp(){}
	
	public virtual void OnItemTap() {}

	public virtual void OnItemLongTap() {}

	/// <summary>
	/// A plain get/set over isItemMenuToggle. Setting it calls no hook, so any visual update must
	/// come from the caller.
	/// </summary>
	public bool Flagged {
		get {
			return isItemMenuToggle;
		}
		set {
			isItemMenuToggle = value;
		}
	}

	/// <summary>
	/// Anyone can read it, but only subclasses can assign it, and it stays 0 until one does.
	/// </summary>
	public int ItemIndex { get; protected set; }

    public virtual void OnExpand()
    {
    }

	public virtual void OnSelectionChanged() {}

	public virtual void OnRefresh() {}

	public virtual void OnBind() {}

	public virtual void OnRecycle() {}

	public virtual void OnFocusGained() {}

	public virtual void OnFocusLost() {}

	public virtual void OnDragBegin() {}

	public virtual void OnDragEnd() {}

	public virtual void OnDragging() {}

	public virtual void OnDrop() {}

	public virtual void OnHoverEnter() {}

	public virtual void OnHoverExit() {}

	public virtual void OnCollapse() {}

	public virtual void OnPinChanged() {}

	public virtual void OnLockChanged() {}

	public virtual void OnVisibilityChanged() {}

	public virtual void OnLoadStarted() {}

	public virtual void OnLoadCompleted() {}

	public virtual void OnReadyChanged() {}

	public virtual void OnBusyChanged() {}

	public virtual void OnDataChanged() {}

	public virtual void OnIndexChanged() {}

	public virtual void OnScrollStart() {}

	public virtual void OnScrollEnd() {}

	public virtual void OnAttached() {}

	public virtual void OnDetached() {}

	public virtual void OnSizeChanged() {}

	public virtual void OnLayoutRefresh() {}

	public virtual void OnIconChanged() {}

	public virtual void OnHighlightChanged() {}

	public virtual void OnEditStart() {}

	public virtual void OnEditEnd() {}

	public virtual void OnSubmit() {}

	public virtual void OnCancel() {}

	public virtual void OnMarkChanged() {}

	public virtual void OnFavoriteToggled() {}

	/// <summary>
	/// Like every hook above, the base body is empty, so an override that skips calling base loses
	/// nothing.
	/// </summary>
	public virtual void OnTextChanged() {}
}
