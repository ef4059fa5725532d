/*
 * Loads one army icon and one story character per entry in ARMY_ID, one per frame step, as a
 * hand-written iterator driven by MoveNext. State 0 sets up a shared load context, state 1 moves
 * to the next army after the wait, and state 2 finishes the menu and fades in. Dispose forces
 * State to -1 so later calls return false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class MenuUnionSelect : BaseMenu
{
	private sealed partial class ArmyIconLoader : IEnumerator, IDisposable, IEnumerator<object>
	{
		[DebuggerHidden]
		public ArmyIconLoader()
		{
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return Current;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		public bool MoveNext()
		{
			int step = State;
			// State is set to -1 before dispatch, so an unknown state or a throw ends the
			// sequence; each yielding path sets the next state again.
			State = -1;
			switch (step)
			{
				case 0:
					context = new ArmyLoadContext();
					context.Owner = this;
					context.IsCharaAdded = false;
					ArmyIndex = 0;
					break;
				case 1:
					// After the wait for the previous character, resume with the next army and go
					// back to the bounds check below.
					ArmyIndex++;
					break;
				case 2:
					Owner.MovePage(0);
					Owner.TabButtonActiveChange(0);
					ScreenManager.FadeIn(new Action(context.OnFadeInEnd23));
					State = -1;
					return false;
				default:
					return false;
			}

			if (ArmyIndex < MenuUnionSelect.ARMY_ID.Length)
			{
				CurrentIcon = UnityEngine.Object.Instantiate<ArmyIcon>(Owner.m_Icon);
				NumberFormatter.OFEPOMHCIBH(Owner.m_ButtonGroup.gameObject, CurrentIcon.gameObject);
				CurrentIcon.Init(ArmyIndex, MenuUnionSelect.ARMY_ID[ArmyIndex]);
				Owner.m_ArmyIconList.Add(CurrentIcon);
				context.IsCharaAdded = false;
				StoryChara.Create(Owner.m_Data[ArmyIndex].LLHMHEEPNAB.ToString(), Owner.m_Data[ArmyIndex].LLHMHEEPNAB, Owner.gameObject.transform, new Action<StoryChara>(context.HideAndAddCharaSet7));
				Current = new WaitWhile(new Func<bool>(context.IsInactive2));
				// Once Dispose has run, State stays -1 and the next MoveNext returns false.
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			}

			// This is reached only after every army has an icon, so the page pool and click
			// handler are set up once.
			Owner.m_PageItems = new ItemPool<MenuUnionSelectItem>(Owner.m_SelectItem, 2, Owner.m_PageGridLayout.transform, false);
			Owner.m_ButtonGroup.onClickEvent += new Action<int>(Owner.OnClickHeaderArmy);
			Owner.m_ButtonGroup.ResetChildReference();
			Current = Owner.StartCoroutine(Owner.InitBattle());
			if (!IsDisposed)
			{
				State = 2;
			}
			return true;
		}
	}
}
