/*
 * Gathers the display data for one item (code, caption, detail, label, icon and selected id) and
 * fills it through an iterator routine. Each Create*Routine method returns a fresh ItemLoadRoutine
 * bound to this view and a request. Nothing happens until the routine's MoveNext is first called.
 * That first step sets the text fields at once from the request and the item master table, then
 * yields whatever the sprite loader returns. The icon and id are written later by a callback, and
 * the release methods depend on that id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public class ItemListView
{
	/// <summary>
	/// Looked up through TextLocalizer and used as a format string, with ColorCode as {0} and
	/// SubTitle as {1}.
	/// </summary>
	private const string DateLimitKey = "option_itemlist_date_limit";

	/// <summary>
	/// The localized text from this key is placed between the item's JOCFCIJEIBO value and the
	/// request's ImagePath when the caption is built.
	/// </summary>
	private const string CrossKey = "option_itemlist_cross";

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string code;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string caption;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string detail;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string label;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private Sprite icon;

	/// <summary>
	/// Written only by the load callback, so it stays 0 until the sprite arrives.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ulong selectedId;

	/// <summary>
	/// Builds a new routine on each call and runs none of it; the four other Create*Routine methods
	/// do exactly the same.
	/// </summary>
	public IEnumerator CreateLoadRoutine(ScreenParameters request)
	{
		ItemLoadRoutine routine = new ItemLoadRoutine();
		routine.request = request;
		routine.owner = this;
		return routine;
	}

	public string GetLabelValue()
	{
		return label;
	}

	[DebuggerHidden]
	public IEnumerator CreateFetchRoutine(ScreenParameters request)
	{
		ItemLoadRoutine routine = new ItemLoadRoutine();
		routine.request = request;
		routine.owner = this;
		return routine;
	}

	public string Caption
	{
		get
		{
			return caption;
		}
		private set
		{
			caption = value;
		}
	}

	public Sprite GetIcon()
	{
		return icon;
	}

	public string GetLabelText()
	{
		return label;
	}

	public ulong GetItemId()
	{
		return selectedId;
	}

	public string GetCaption()
	{
		return caption;
	}

	public string GetDetail()
	{
		return detail;
	}

	/// <summary>
	/// Uses SelectedId, so calling this before the load callback passes 0 to ReleaseAsset.
	/// </summary>
	public void ReleaseSelected()
	{
		SpriteLoader.ReleaseAsset(SelectedId);
	}

	public string GetDetailText()
	{
		return detail;
	}

	public string GetCode()
	{
		return code;
	}

	public string GetDetailValue()
	{
		return detail;
	}

	public Sprite GetIconImage()
	{
		return icon;
	}

	public string Label
	{
		get
		{
			return label;
		}
		private set
		{
			label = value;
		}
	}

	public ulong GetItemIdValue()
	{
		return selectedId;
	}

	public string GetCodeValue()
	{
		return code;
	}

	public ulong GetSelectedId()
	{
		return selectedId;
	}

	public Sprite Icon
	{
		get
		{
			return icon;
		}
		private set
		{
			icon = value;
		}
	}

	/// <summary>
	/// Has the same effect as ReleaseSelected, reading the id through GetSelectedId.
	/// </summary>
	public void ReleaseCurrent()
	{
		SpriteLoader.ReleaseAsset(GetSelectedId());
	}

	public IEnumerator CreateRefreshRoutine(ScreenParameters request)
	{
		ItemLoadRoutine routine = new ItemLoadRoutine();
		routine.request = request;
		routine.owner = this;
		return routine;
	}

	public string GetLabelCurrent()
	{
		return label;
	}

	public string GetLabelBackup()
	{
		return label;
	}

	public Sprite GetIconBackup()
	{
		return icon;
	}

	public Sprite GetIconCurrent()
	{
		return icon;
	}

	public string GetLabelStored()
	{
		return label;
	}

	public string GetCodeStored()
	{
		return code;
	}

	public Sprite GetIconStored()
	{
		return icon;
	}

	public string GetLabelSource()
	{
		return label;
	}

	public ulong GetItemIdStored()
	{
		return selectedId;
	}

	public string GetCaptionCurrent()
	{
		return caption;
	}

	public ulong GetItemIdCurrent()
	{
		return selectedId;
	}

	public ulong GetItemIdBackup()
	{
		return selectedId;
	}

	public ulong GetItemIdSource()
	{
		return selectedId;
	}

	public string GetLabelOrigin()
	{
		return label;
	}

	public string GetCaptionOrigin()
	{
		return caption;
	}

	public ItemListView()
	{
	}

	public ulong SelectedId
	{
		get
		{
			return selectedId;
		}
		private set
		{
			selectedId = value;
		}
	}

	public string GetLabelAlias()
	{
		return label;
	}

	public string Detail
	{
		get
		{
			return detail;
		}
		private set
		{
			detail = value;
		}
	}

	public Sprite GetIconAlias()
	{
		return icon;
	}

	public IEnumerator CreateDetailRoutine(ScreenParameters request)
	{
		ItemLoadRoutine routine = new ItemLoadRoutine();
		routine.request = request;
		routine.owner = this;
		return routine;
	}

	public string GetCodeAlias()
	{
		return code;
	}

	public string GetCaptionAlias()
	{
		return caption;
	}

	public IEnumerator CreateCoopRoutine(ScreenParameters request)
	{
		ItemLoadRoutine routine = new ItemLoadRoutine();
		routine.request = request;
		routine.owner = this;
		return routine;
	}

	public string GetLabelHold()
	{
		return label;
	}

	public string GetLabelMirror()
	{
		return label;
	}

	public string GetDetailMirror()
	{
		return detail;
	}

	public string GetDetailHold()
	{
		return detail;
	}

	public string GetCodeHold()
	{
		return code;
	}

	public Sprite GetIconHold()
	{
		return icon;
	}

	public string GetCodeMirror()
	{
		return code;
	}

	public string Code
	{
		get
		{
			return code;
		}
		private set
		{
			code = value;
		}
	}

	public string GetCodeOwner()
	{
		return code;
	}

	/// <summary>
	/// A hand-written iterator with three states: 0 means not started, 1 means it has yielded once,
	/// and -1 means finished or disposed.
	/// </summary>
	private sealed class ItemLoadRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal ScreenParameters request;

		internal ItemMaster item;

		internal ItemListView owner;

		internal object current;

		/// <summary>
		/// Checked right after the sprite request; if it is already set, state stays -1 and the
		/// next MoveNext returns false.
		/// </summary>
		internal bool disposed;

		internal int state;

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			disposed = true;
			state = -1;
		}

		public bool MoveNext()
		{
			// State is set to -1 before dispatching, so an unknown or repeated step falls through
			// to return false.
			int step = state;
			state = -1;
			switch (step)
			{
			case 0:
				// Both Code and the master lookup key use ItemId's decimal text, for example 1234
				// becomes "1234".
				owner.Code = request.ItemId.ToString();
				item = MasterTable<ItemMaster>.Lookup(request.ItemId.ToString());
				owner.Caption = string.Concat(item.JOCFCIJEIBO, TextLocalizer.GetText(CrossKey, string.Empty), request.ImagePath);
				owner.Detail = item.ENLIHCGOKAJ;
				// A localized format string with placeholders beyond {1} would make string.Format
				// throw FormatException.
				owner.Label = string.Format(TextLocalizer.GetText(DateLimitKey, string.Empty), request.ColorCode, request.SubTitle);
				// The loader's return value becomes Current for the caller to wait on, while
				// OnItemLoaded fills the icon and id later.
				current = SpriteLoader.KMFHMGIAJOF(request.ItemId, new Action<ulong, ResourceHandle, Sprite>(OnItemLoaded));
				if (!disposed)
				{
					state = 1;
				}
				return true;
			// The second MoveNext ends the routine, so the routine yields only once.
			case 1:
				state = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// As a nested class it can use the owner's private setters, and it overwrites any earlier
		/// icon and id.
		/// </summary>
		internal void OnItemLoaded(ulong itemId, ResourceHandle handle, Sprite sprite)
		{
			owner.SelectedId = itemId;
			owner.Icon = sprite;
		}

		[DebuggerHidden]
		public ItemLoadRoutine()
		{
		}

		[DebuggerHidden]
		public void Reset()
		{
			// A routine cannot be restarted, so to reload you create a new one through a
			// Create*Routine method.
			throw new NotSupportedException();
		}
	}
}
