/*
 * Drives two timed recovery counters on a repeating Unity coroutine, and picks the menu title icon
 * for a page kind. BpRecoveryState is an iterator whose advance methods each run one tick. On the
 * first call they stamp LastBpTick and LastSpTick. Every tick then adds the time elapsed since the
 * stamp to a carried-over seconds value, turns whole intervals into points capped at a maximum,
 * keeps the remainder and writes countdown text into the owner's m_BPTimeText and m_SPTimeText.
 * Each tick ends by yielding a WaitForSeconds; the state field and the Disposing flag decide
 * whether another tick follows. LayoutSetter shows or hides the owner's m_Root and sets
 * m_MenuTitleIcon from the TitleEntries row chosen by its kind field.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class CommonUI : CommonBehaviour<CommonUI>
{
	private sealed partial class BpRecoveryState : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Runs one tick and returns true while another tick should follow. Each counter is handled
		/// in two steps: a recovery step while the count is below its cap, then a full step once it
		/// reaches the cap. Because the full step runs after the recovery step, a tick that lifts
		/// the count to the cap also shows the full-state text in the same pass.
		/// </summary>
		public bool MoveNext23()
		{
			int phase = state;
			// The state is cleared before any work. If this tick throws, or if Disposing is set,
			// the next call falls to the default branch and returns false, which ends the loop.
			state = -1;
			switch (phase)
			{
			// First call only: both stamps start at now, so the first elapsed time is measured
			// from when the loop began.
			case 0:
				LastBpTick = DateTime.Now;
				LastSpTick = DateTime.Now;
				break;
			case 1:
				break;
			default:
				return false;
			}
			// Worked example: LastBpTick is 100 s ago and MJKBKKHADAK is 30, so the sum handed to
			// SetSpTimeSpan is 130 s. If SpTimeSpan then reads 130 s, meets LDKOPNFKCNF, and
			// OIOLLLHIAGP() returns 60, integer division gives 2 gained. With LLJEGAKCLLC at 9 and
			// FOPPBBJHFFB at 10, the clamp lowers that to 1.
			if (UserSession.LLJEGAKCLLC < UserSession.FOPPBBJHFFB)
			{
				CommonUI.SpTimeSpan = DateTime.Now - LastBpTick;
				CommonUI.SetSpTimeSpan(CommonUI.SpTimeSpan + TimeSpan.FromSeconds(UserSession.MJKBKKHADAK));
				if (CommonUI.SpTimeSpan.TotalSeconds >= UserSession.LDKOPNFKCNF)
				{
					// Integer division drops partial intervals; a zero from OIOLLLHIAGP() would
					// throw DivideByZeroException here.
					int gained = (int)CommonUI.SpTimeSpan.TotalSeconds / UserSession.OIOLLLHIAGP();
					// Clamp so the count never passes FOPPBBJHFFB. The excess whole intervals
					// aren't banked, since only a modulo remainder is carried forward below.
					if (UserSession.LLJEGAKCLLC + gained > UserSession.FOPPBBJHFFB)
					{
						gained = UserSession.FOPPBBJHFFB - UserSession.LLJEGAKCLLC;
					}
					UserSession.LLJEGAKCLLC += gained;
					CommonUI.AddBP(gained, 1081f);
					// Restamping LastBpTick and storing the remainder in MJKBKKHADAK carry the
					// partial interval forward: the next tick measures from now and adds that
					// remainder back.
					LastBpTick = DateTime.Now;
					UserSession.MJKBKKHADAK = (int)CommonUI.GetSpRecoveryRemaining().TotalSeconds % UserSession.OIOLLLHIAGP();
					CommonUI.SpTimeSpan = TimeSpan.FromSeconds(UserSession.MJKBKKHADAK);
				}
				// Shows the time until the next point, which is one interval minus what has
				// accumulated: 60 s minus 10 s carried gives a 50 s countdown.
				owner.m_BPTimeText.text = CommonUI.FormatTimeSpanText(TimeSpan.FromSeconds(UserSession.OIOLLLHIAGP()) - CommonUI.SpTimeSpan);
			}
			// Cap reached, possibly by the step above. The stamp is refreshed on every tick spent
			// at the cap, so time spent full doesn't turn into points once the count drops, and
			// the carried remainder is cleared.
			if (UserSession.LLJEGAKCLLC >= UserSession.FOPPBBJHFFB)
			{
				CommonUI.SpTimeSpan = TimeSpan.FromSeconds(699d);
				LastBpTick = DateTime.Now;
				UserSession.MJKBKKHADAK = 0;
				owner.m_BPTimeText.text = CommonUI.FormatRemainingTime(TimeSpan.FromSeconds(964d));
			}
			// Same scheme for the second counter, EAJAAHNCPKH against cap KDAJGCNGECK. It measures
			// time since LastSpTick, carries the remainder in BCAKJLKOOLI and uses NMJCFEAPCBG as
			// both threshold and divisor. The cap clamp reads AOKIOBLBHGM(), and the new value is
			// written through HMDAAKGBBGD.
			if (UserSession.EAJAAHNCPKH < UserSession.KDAJGCNGECK)
			{
				CommonUI.AssignBpRemainingAlt(DateTime.Now - LastSpTick);
				CommonUI.AuxTimeSpan += TimeSpan.FromSeconds(UserSession.BCAKJLKOOLI);
				if (CommonUI.AuxTimeSpan.TotalSeconds >= UserSession.NMJCFEAPCBG)
				{
					int recovered = (int)CommonUI.AuxTimeSpan.TotalSeconds / UserSession.NMJCFEAPCBG;
					if (UserSession.AOKIOBLBHGM() + recovered > UserSession.KDAJGCNGECK)
					{
						recovered = UserSession.KDAJGCNGECK - UserSession.AOKIOBLBHGM();
					}
					UserSession.HMDAAKGBBGD(UserSession.AOKIOBLBHGM() + recovered);
					CommonUI.SetSpRecoveryDisplay(UserSession.AOKIOBLBHGM());
					LastSpTick = DateTime.Now;
					UserSession.BCAKJLKOOLI = (int)CommonUI.AuxTimeSpan.TotalSeconds % UserSession.PHPBHGKHOFG();
					CommonUI.AssignSpRemaining(TimeSpan.FromSeconds(UserSession.CPPPMNLBNCF()));
				}
				owner.m_SPTimeText.text = CommonUI.FormatTimeSpanText(TimeSpan.FromSeconds(UserSession.PHPBHGKHOFG()) - CommonUI.AuxTimeSpan);
			}
			if (UserSession.ILLCDAPLANA() >= UserSession.KDAJGCNGECK)
			{
				CommonUI.AssignBpRemaining(TimeSpan.FromSeconds(834d));
				LastSpTick = DateTime.Now;
				UserSession.BCAKJLKOOLI = 1;
				owner.m_SPTimeText.text = CommonUI.FormatRemainingTime(TimeSpan.FromSeconds(1729d));
			}
			// A Unity coroutine pauses the given seconds of scaled game time on a yielded
			// WaitForSeconds. State 1 is set only when Disposing is false, so a set Disposing
			// makes the next call return false.
			current = new WaitForSeconds(892f);
			if (!Disposing)
			{
				state = 1;
			}
			return true;
		}

		/// <summary>
		/// Value reported as the enumerator's current item: the wait object made by the latest
		/// tick.
		/// </summary>
		private object CurrentYield1()
		{
			return current;
		}

		/// <summary>
		/// Same tick as MoveNext23 with different calls and constants. The first counter's
		/// threshold, division and remainder all use GetSpRecoveryRemaining() and OIOLLLHIAGP().
		/// The second counter is raised by adding to EAJAAHNCPKH directly, and its full step resets
		/// through JPJNCFEDNKA(0).
		/// </summary>
		public bool AdvanceAltPhase()
		{
			int phase = state;
			state = -1;
			switch (phase)
			{
			case 0:
				LastBpTick = DateTime.Now;
				LastSpTick = DateTime.Now;
				break;
			case 1:
				break;
			default:
				return false;
			}
			if (UserSession.LLJEGAKCLLC < UserSession.FOPPBBJHFFB)
			{
				CommonUI.SpTimeSpan = DateTime.Now - LastBpTick;
				CommonUI.SpTimeSpan += TimeSpan.FromSeconds(UserSession.MJKBKKHADAK);
				if (CommonUI.GetSpRecoveryRemaining().TotalSeconds >= UserSession.OIOLLLHIAGP())
				{
					int gained = (int)CommonUI.GetSpRecoveryRemaining().TotalSeconds / UserSession.OIOLLLHIAGP();
					if (UserSession.LLJEGAKCLLC + gained > UserSession.FOPPBBJHFFB)
					{
						gained = UserSession.FOPPBBJHFFB - UserSession.LLJEGAKCLLC;
					}
					UserSession.LLJEGAKCLLC += gained;
					CommonUI.SetTimeAndRatio(gained, 1576f);
					LastBpTick = DateTime.Now;
					UserSession.MJKBKKHADAK = (int)CommonUI.GetSpRecoveryRemaining().TotalSeconds % UserSession.OIOLLLHIAGP();
					CommonUI.SetSpTimeSpan(TimeSpan.FromSeconds(UserSession.MJKBKKHADAK));
				}
				owner.m_BPTimeText.text = CommonUI.FormatRemainingTime(TimeSpan.FromSeconds(UserSession.OIOLLLHIAGP()) - CommonUI.GetSpRecoveryRemaining());
			}
			if (UserSession.LLJEGAKCLLC >= UserSession.FOPPBBJHFFB)
			{
				CommonUI.SetSpTimeSpan(TimeSpan.FromSeconds(731d));
				LastBpTick = DateTime.Now;
				UserSession.MJKBKKHADAK = 1;
				owner.m_BPTimeText.text = CommonUI.FormatTimeSpanText(TimeSpan.FromSeconds(957d));
			}
			if (UserSession.OHLFBPFHNDO() < UserSession.KDAJGCNGECK)
			{
				CommonUI.AssignBpRemainingAlt(DateTime.Now - LastSpTick);
				// This call reads AuxTimeSpan after the call above, so these two lines depend on
				// their order.
				CommonUI.AssignBpRemainingAlt(CommonUI.AuxTimeSpan + TimeSpan.FromSeconds(UserSession.CPPPMNLBNCF()));
				if (CommonUI.AuxTimeSpan.TotalSeconds >= UserSession.PHPBHGKHOFG())
				{
					int recovered = (int)CommonUI.AuxTimeSpan.TotalSeconds / UserSession.PHPBHGKHOFG();
					if (UserSession.OHLFBPFHNDO() + recovered > UserSession.KDAJGCNGECK)
					{
						recovered = UserSession.KDAJGCNGECK - UserSession.OHLFBPFHNDO();
					}
					UserSession.EAJAAHNCPKH += recovered;
					CommonUI.SetCountDisplay(UserSession.OHLFBPFHNDO());
					LastSpTick = DateTime.Now;
					UserSession.BCAKJLKOOLI = (int)CommonUI.AuxTimeSpan.TotalSeconds % UserSession.NMJCFEAPCBG;
					CommonUI.AssignSpRemaining(TimeSpan.FromSeconds(UserSession.CPPPMNLBNCF()));
				}
				owner.m_SPTimeText.text = CommonUI.FormatTimeSpanText(TimeSpan.FromSeconds(UserSession.PHPBHGKHOFG()) - CommonUI.AuxTimeSpan);
			}
			if (UserSession.ILLCDAPLANA() >= UserSession.KDAJGCNGECK)
			{
				CommonUI.AssignBpRemaining(TimeSpan.FromSeconds(1130d));
				LastSpTick = DateTime.Now;
				UserSession.JPJNCFEDNKA(0);
				owner.m_SPTimeText.text = CommonUI.FormatTimeSpanText(TimeSpan.FromSeconds(1319d));
			}
			current = new WaitForSeconds(1471f);
			if (!Disposing)
			{
				state = 1;
			}
			return true;
		}

		/// <summary>
		/// Clears Disposing but also sets state to -1, so the next advance call still returns
		/// false; the loop doesn't resume.
		/// </summary>
		public void DisableLoop()
		{
			Disposing = false;
			state = -1;
		}

		/// <summary>
		/// Stops the loop: state -1 ends it on the next advance call, and Disposing true keeps an
		/// advance call from setting state back to 1.
		/// </summary>
		public void EnableLoop()
		{
			Disposing = true;
			state = -1;
		}

		private object CurrentYield2()
		{
			return current;
		}

		public void EnableLoopAlt()
		{
			Disposing = true;
			state = -1;
		}

		private object CurrentYield3()
		{
			return current;
		}

		private object CurrentYield4()
		{
			return current;
		}

		public void EnableLoopExtra()
		{
			Disposing = true;
			state = -1;
		}

		/// <summary>
		/// Rewinding isn't supported; restarting the ticks from their first-call stamps needs a
		/// fresh instance.
		/// </summary>
		public void Reset19()
		{
			throw new NotSupportedException();
		}

		public void ResetAlt()
		{
			throw new NotSupportedException();
		}

		private object CurrentYield5()
		{
			return current;
		}

		private object CurrentYield6()
		{
			return current;
		}

		/// <summary>
		/// Third tick variant. The first counter's threshold, remainder modulo and countdown use
		/// LDKOPNFKCNF, while the division uses OIOLLLHIAGP(). If SpTimeSpan reads 130 s and both
		/// values are 60, it gains 2 and carries 10 s.
		/// </summary>
		public bool AdvanceSpTimer()
		{
			int phase = state;
			state = -1;
			switch (phase)
			{
			case 0:
				LastBpTick = DateTime.Now;
				LastSpTick = DateTime.Now;
				break;
			case 1:
				break;
			default:
				return false;
			}
			if (UserSession.LLJEGAKCLLC < UserSession.FOPPBBJHFFB)
			{
				CommonUI.SetSpTimeSpan(DateTime.Now - LastBpTick);
				CommonUI.SetSpTimeSpan(CommonUI.SpTimeSpan + TimeSpan.FromSeconds(UserSession.MJKBKKHADAK));
				if (CommonUI.SpTimeSpan.TotalSeconds >= UserSession.LDKOPNFKCNF)
				{
					int gained = (int)CommonUI.SpTimeSpan.TotalSeconds / UserSession.OIOLLLHIAGP();
					if (UserSession.LLJEGAKCLLC + gained > UserSession.FOPPBBJHFFB)
					{
						gained = UserSession.FOPPBBJHFFB - UserSession.LLJEGAKCLLC;
					}
					UserSession.LLJEGAKCLLC += gained;
					CommonUI.AddBP(gained, 581f);
					LastBpTick = DateTime.Now;
					UserSession.MJKBKKHADAK = (int)CommonUI.SpTimeSpan.TotalSeconds % UserSession.LDKOPNFKCNF;
					CommonUI.SpTimeSpan = TimeSpan.FromSeconds(UserSession.MJKBKKHADAK);
				}
				owner.m_BPTimeText.text = CommonUI.FormatTimeSpanText(TimeSpan.FromSeconds(UserSession.LDKOPNFKCNF) - CommonUI.SpTimeSpan);
			}
			if (UserSession.LLJEGAKCLLC >= UserSession.FOPPBBJHFFB)
			{
				CommonUI.SetSpTimeSpan(TimeSpan.FromSeconds(1750d));
				LastBpTick = DateTime.Now;
				UserSession.MJKBKKHADAK = 0;
				owner.m_BPTimeText.text = CommonUI.FormatTimeSpanText(TimeSpan.FromSeconds(89d));
			}
			if (UserSession.OHLFBPFHNDO() < UserSession.KDAJGCNGECK)
			{
				CommonUI.AssignSpRemaining(DateTime.Now - LastSpTick);
				CommonUI.AssignBpRemaining(CommonUI.AuxTimeSpan + TimeSpan.FromSeconds(UserSession.CPPPMNLBNCF()));
				if (CommonUI.AuxTimeSpan.TotalSeconds >= UserSession.PHPBHGKHOFG())
				{
					int recovered = (int)CommonUI.AuxTimeSpan.TotalSeconds / UserSession.PHPBHGKHOFG();
					if (UserSession.AOKIOBLBHGM() + recovered > UserSession.KDAJGCNGECK)
					{
						recovered = UserSession.KDAJGCNGECK - UserSession.OHLFBPFHNDO();
					}
					// The new value is written straight into EAJAAHNCPKH, so the full check below,
					// which reads the same field, sees it in this tick.
					UserSession.EAJAAHNCPKH = UserSession.OHLFBPFHNDO() + recovered;
					CommonUI.SetSpRecoveryDisplay(UserSession.EAJAAHNCPKH);
					LastSpTick = DateTime.Now;
					UserSession.BCAKJLKOOLI = (int)CommonUI.AuxTimeSpan.TotalSeconds % UserSession.NMJCFEAPCBG;
					CommonUI.AssignSpRemaining(TimeSpan.FromSeconds(UserSession.CPPPMNLBNCF()));
				}
				owner.m_SPTimeText.text = CommonUI.FormatTimeSpanText(TimeSpan.FromSeconds(UserSession.PHPBHGKHOFG()) - CommonUI.AuxTimeSpan);
			}
			if (UserSession.EAJAAHNCPKH >= UserSession.KDAJGCNGECK)
			{
				CommonUI.AssignSpRemaining(TimeSpan.FromSeconds(635d));
				LastSpTick = DateTime.Now;
				UserSession.BCAKJLKOOLI = 1;
				owner.m_SPTimeText.text = CommonUI.FormatTimeSpanText(TimeSpan.FromSeconds(1274d));
			}
			// A much shorter wait than the other two variants, so this loop refreshes its counters
			// and countdown text more often.
			current = new WaitForSeconds(14f);
			if (!Disposing)
			{
				state = 1;
			}
			return true;
		}

		/// <summary>
		/// Same as DisableLoop: clears Disposing but leaves state at -1, so the loop doesn't
		/// resume.
		/// </summary>
		public void DisableLoopAlt()
		{
			Disposing = false;
			state = -1;
		}

		private object CurrentYield7()
		{
			return current;
		}

		public void EnableLoopLast()
		{
			Disposing = true;
			state = -1;
		}

		public void DisableLoopLast()
		{
			Disposing = false;
			state = -1;
		}
	}

	private sealed partial class LayoutSetter
	{
		/// <summary>
		/// Its integer value indexes CommonUI.TitleEntries, so it must be a valid index there or
		/// every lookup below fails.
		/// </summary>
		internal CommonUI.PageKind kind;

		/// <summary>
		/// Each method pairs one visibility change of m_Root with one icon lookup. It reads the
		/// TitleEntries row for kind and passes one of that row's names, plus a flag, to
		/// ImageHelper.SetAtlasSprite with m_Atlas. The methods differ only in shown or hidden,
		/// which name accessor they read, and the flag. ShowMenuEntry14 and ShowMenuEntry28 repeat
		/// this one exactly.
		/// </summary>
		internal void ShowMenuEntry01(CommonUI ui)
		{
			ui.m_Root.SetActive(true);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.IconName, false);
		}

		/// <summary>
		/// The icon is set even while hiding, so m_MenuTitleIcon already holds this entry's sprite
		/// when m_Root is next activated, unless something else changes it.
		/// </summary>
		internal void HideMenuEntry02(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.ReadValue7(), false);
		}

		/// <summary>
		/// HideMenuEntryIcon17 and HideMenuEntryIcon20 run exactly the same steps as this one.
		/// </summary>
		internal void HideMenuEntryIcon03(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.GetIconNameM(), true);
		}

		/// <summary>
		/// ShowMenuEntry18 repeats these steps exactly; HideMenuEntryIcon23 reads the same
		/// ReadValue8 name but hides and passes true.
		/// </summary>
		internal void ShowMenuEntry04(CommonUI ui)
		{
			ui.m_Root.SetActive(true);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.ReadValue8(), false);
		}

		internal void HideMenuEntryIcon05(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.GetIconNameK(), true);
		}

		internal void HideMenuEntry06(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.ReadValue3(), false);
		}

		internal void HideMenuEntry07(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.ReadValue1(), false);
		}

		/// <summary>
		/// ShowMenuEntry16 repeats these steps exactly.
		/// </summary>
		internal void ShowMenuEntry08(CommonUI ui)
		{
			ui.m_Root.SetActive(true);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.ReadValue9(), false);
		}

		internal void ShowMenuEntry09(CommonUI ui)
		{
			ui.m_Root.SetActive(true);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.GetIconNameN(), false);
		}

		/// <summary>
		/// HideMenuEntry25 performs the same steps.
		/// </summary>
		internal void HideMenuEntry10(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.GetIconNameB(), false);
		}

		internal void HideMenuEntry11(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.GetIconNameO(), false);
		}

		internal void ShowMenuEntry12(CommonUI ui)
		{
			ui.m_Root.SetActive(true);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.ReadValue6(), false);
		}

		internal void HideMenuEntry13(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.GetIconNameC(), false);
		}

		internal void ShowMenuEntry14(CommonUI ui)
		{
			ui.m_Root.SetActive(true);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.IconName, false);
		}

		/// <summary>
		/// Differs from HideMenuEntry11 only in passing true, so for the GetIconNameO name the flag
		/// alone tells the two apart.
		/// </summary>
		internal void HideMenuEntryIcon15(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.GetIconNameO(), true);
		}

		internal void ShowMenuEntry16(CommonUI ui)
		{
			ui.m_Root.SetActive(true);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.ReadValue9(), false);
		}

		internal void HideMenuEntryIcon17(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.GetIconNameM(), true);
		}

		internal void ShowMenuEntry18(CommonUI ui)
		{
			ui.m_Root.SetActive(true);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.ReadValue8(), false);
		}

		/// <summary>
		/// Only ShowMenuEntryIcon24 also shows m_Root while passing true to SetAtlasSprite.
		/// </summary>
		internal void ShowMenuEntryIcon19(CommonUI ui)
		{
			ui.m_Root.SetActive(true);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.ReadValue1(), true);
		}

		internal void HideMenuEntryIcon20(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.GetIconNameM(), true);
		}

		internal void HideMenuEntry21(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.GetIconNameR(), false);
		}

		internal void HideMenuEntryIcon22(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.ReadValue2(), true);
		}

		internal void HideMenuEntryIcon23(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.ReadValue8(), true);
		}

		internal void ShowMenuEntryIcon24(CommonUI ui)
		{
			ui.m_Root.SetActive(true);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.GetIconNameI(), true);
		}

		internal void HideMenuEntry25(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.GetIconNameB(), false);
		}

		internal void HideMenuEntry26(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.GetIconNameF(), false);
		}

		internal void ShowMenuEntry27(CommonUI ui)
		{
			ui.m_Root.SetActive(true);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.ReadValue2(), false);
		}

		internal void ShowMenuEntry28(CommonUI ui)
		{
			ui.m_Root.SetActive(true);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.IconName, false);
		}

		/// <summary>
		/// Hides and passes true; no other method here reads GetIconNameL.
		/// </summary>
		internal void HideMenuEntryIcon29(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.GetIconNameL(), true);
		}

		/// <summary>
		/// Hides and passes true; no other method here reads GetIconNameJ.
		/// </summary>
		internal void HideMenuEntryIcon30(CommonUI ui)
		{
			ui.m_Root.SetActive(false);
			CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
			ImageHelper.SetAtlasSprite(ui.m_MenuTitleIcon, ui.m_Atlas, entry.GetIconNameJ(), true);
		}
	}
}
