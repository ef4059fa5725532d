/*
 * Loads a sprite in two steps through Unity coroutines: it first tries an asset path built from
 * AssetName and, only if no sprite was recorded, tries a fixed fallback path. Every Load method
 * and MoveNext run the same state machine. Each reads State and resets it to -1. Step 0 creates a
 * new LoadCallbackHolder, parses AssetId from the tail of AssetName, packs AssetHash and starts
 * LoadSpriteAsset on CoroutineHost, keeping the returned coroutine in Current. Step 1 checks
 * CallbackHolder.LastSprite before starting the fallback. CompletedSynchronously decides whether
 * State advances, and the flag setters, flag clearers and Reset stubs end or refuse the run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public static partial class SpriteLoader
{
	private sealed partial class SkillIconLoader : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Runs the two-step load for this prefix and returns false from every branch, so a caller
		/// that treats the result as "keep going" stops after the first call.
		/// </summary>
		public bool LoadUserIdSprite()
		{
			// The cast turns -1 into uint.MaxValue, so a finished machine lands in default.
			// Setting State to -1 before the switch means an exception thrown inside a step also
			// leaves the machine finished.
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
			{
				SpriteLoader.SkillIconLoader.LoadCallbackHolder loadCallbackHolder;
				// A new holder per run, with LastSprite cleared just below, means step 1 only sees
				// a sprite delivered for this run.
				this.CallbackHolder = (loadCallbackHolder = new SpriteLoader.SkillIconLoader.LoadCallbackHolder());
				loadCallbackHolder.Callback = this.OnLoaded;
				// This value is overwritten two lines later, so only the packed handle is passed
				// to LoadSpriteAsset.
				this.AssetHash = 1uL;
				// Substring starts one character after the last place the marker begins. If the
				// marker is absent, LastIndexOf gives -1, so the whole AssetName is parsed.
				// uint.Parse throws FormatException on non-digits and OverflowException above
				// uint.MaxValue.
				this.AssetId = uint.Parse(this.AssetName.Substring(this.AssetName.LastIndexOf("point") + 1));
				this.AssetHash = ResourceHandle.PackHandleAlt(43u, 18u, this.AssetId, 0u, 5u);
				// The prefix and AssetName are joined with no separator between them.
				this.AssetPath = "userID" + this.AssetName;
				this.CallbackHolder.LastSprite = null;
				// The relay delegate is bound to this run's holder, which is the holder step 1
				// reads LastSprite from. Current holds the Coroutine that StartCoroutine returns,
				// so a Unity coroutine yielding this enumerator waits on the load.
				this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.CallbackHolder.RelaySprite13)));
				// If CompletedSynchronously is already true, State stays -1, the next call goes to
				// default, and the fallback is never tried.
				if (!this.CompletedSynchronously)
				{
					this.State = 1;
				}
				return false;
			}
			case 1u:
				// The fallback runs only when no sprite was recorded for the primary path. A found
				// sprite ends the machine.
				if (this.CallbackHolder.LastSprite == null)
				{
					this.AssetPath = "currentActivity";
					this.AssetHash = ResourceHandle.PackHandleAlt(4294967213u, 51u, this.AssetId, 8u, 1u);
					// The fallback passes holder.Callback (OnLoaded) directly instead of a relay
					// delegate.
					this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, this.CallbackHolder.Callback));
					if (!this.CompletedSynchronously)
					{
						// No case handles 4, so the next call goes to default and returns false
						// without starting anything.
						this.State = 4;
					}
					return false;
				}
				this.State = -1;
				return false;
			// Step 2 starts nothing and only marks the machine finished.
			case 2u:
				this.State = -1;
				return false;
			// Reached for -1 (seen as uint.MaxValue after the cast) and for any step number with
			// no case.
			default:
				return false;
			}
		}

		/// <summary>
		/// Each GetCurrentValue method returns the same Current, which is the coroutine most
		/// recently started by a step.
		/// </summary>
		private object GetCurrentValue17()
		{
			return this.Current;
		}

		/// <summary>
		/// Rewinding is refused. No method here moves State back to 0 from outside a step.
		/// </summary>
		public void ResetUnsupported1()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentValue22()
		{
			return this.Current;
		}

		private object GetCurrentValue32()
		{
			return this.Current;
		}

		/// <summary>
		/// Marks the load as synchronous and ends the run at once: the next step call goes to
		/// default, and later load branches would leave State at -1.
		/// </summary>
		public void SetSynchronousFlag1()
		{
			this.CompletedSynchronously = true;
			this.State = -1;
		}

		/// <summary>
		/// Uses the reverse return values of MoveNext. It returns false right after starting a load
		/// and true once a sprite was found, in step 2 and in default.
		/// </summary>
		public bool LoadCardSprite()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
			{
				SpriteLoader.SkillIconLoader.LoadCallbackHolder loadCallbackHolder;
				this.CallbackHolder = (loadCallbackHolder = new SpriteLoader.SkillIconLoader.LoadCallbackHolder());
				loadCallbackHolder.Callback = this.OnLoaded;
				this.AssetHash = 0uL;
				// Same parsing rule as the other steps: text from one character past the start of
				// the last marker must be plain digits.
				this.AssetId = uint.Parse(this.AssetName.Substring(this.AssetName.LastIndexOf("back_data") + 1));
				this.AssetHash = ResourceHandle.PackHandleAlt(90u, 27u, this.AssetId, 8u, 3u);
				this.AssetPath = "mstCardID" + this.AssetName;
				this.CallbackHolder.LastSprite = null;
				this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.CallbackHolder.RelaySprite06)));
				if (!this.CompletedSynchronously)
				{
					this.State = 1;
				}
				return false;
			}
			case 1u:
				if (this.CallbackHolder.LastSprite == null)
				{
					this.AssetPath = "PopupPresentFilter";
					// The fallback hash is built with PackHandleWide rather than the PackHandleAlt
					// used for the primary path.
					this.AssetHash = ResourceHandle.PackHandleWide(4294967275u, 107u, this.AssetId, 5u, 6u);
					this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, this.CallbackHolder.Callback));
					// State 3 has no case, so after the fallback starts, the next call goes to
					// default and returns true.
					if (!this.CompletedSynchronously)
					{
						this.State = 3;
					}
					return false;
				}
				this.State = -1;
				return true;
			case 2u:
				this.State = -1;
				return true;
			default:
				return true;
			}
		}

		/// <summary>
		/// Returns false on every path. Only the State changes show progress between calls.
		/// </summary>
		public bool LoadIconSprite()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
			{
				SpriteLoader.SkillIconLoader.LoadCallbackHolder loadCallbackHolder;
				this.CallbackHolder = (loadCallbackHolder = new SpriteLoader.SkillIconLoader.LoadCallbackHolder());
				loadCallbackHolder.Callback = this.OnLoaded;
				this.AssetHash = 0uL;
				this.AssetId = uint.Parse(this.AssetName.Substring(this.AssetName.LastIndexOf("userName") + 1));
				this.AssetHash = ResourceHandle.PackHandleAlt(4294967218u, 4294967203u, this.AssetId, 3u, 4u);
				// The prefix is concatenated, not formatted, so its braces stay in AssetPath as
				// literal characters.
				this.AssetPath = "cad_icon_type_{0}" + this.AssetName;
				this.CallbackHolder.LastSprite = null;
				this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.CallbackHolder.RelaySprite13)));
				if (!this.CompletedSynchronously)
				{
					this.State = 1;
				}
				return false;
			}
			case 1u:
				if (this.CallbackHolder.LastSprite == null)
				{
					this.AssetPath = "normalLoginBonusDataList";
					this.AssetHash = ResourceHandle.PackHandle(84u, 33u, this.AssetId, 1u, 8u);
					this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, this.CallbackHolder.Callback));
					if (!this.CompletedSynchronously)
					{
						// State 5 has no case, so the call after the fallback starts goes to
						// default.
						this.State = 5;
					}
					return false;
				}
				this.State = -1;
				return false;
			case 2u:
				this.State = -1;
				return false;
			default:
				return false;
			}
		}

		private object GetCurrentValue4()
		{
			return this.Current;
		}

		/// <summary>
		/// Clears the synchronous flag but also sets State to -1, so clearing ends the current run
		/// instead of letting a pending step continue.
		/// </summary>
		public void ClearSynchronousFlag1()
		{
			this.CompletedSynchronously = false;
			this.State = -1;
		}

		private object GetCurrentValue52()
		{
			return this.Current;
		}

		/// <summary>
		/// Returns true after starting a load and false once a sprite was found or the machine is
		/// done.
		/// </summary>
		public bool LoadRewardTitleSprite()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
			{
				SpriteLoader.SkillIconLoader.LoadCallbackHolder loadCallbackHolder;
				this.CallbackHolder = (loadCallbackHolder = new SpriteLoader.SkillIconLoader.LoadCallbackHolder());
				loadCallbackHolder.Callback = this.OnLoaded;
				this.AssetHash = 0uL;
				this.AssetId = uint.Parse(this.AssetName.Substring(this.AssetName.LastIndexOf("result_reward_getexp") + 1));
				this.AssetHash = ResourceHandle.PackHandle(40u, 112u, this.AssetId, 4u, 8u);
				this.AssetPath = "unionbattle_union_reward_title" + this.AssetName;
				this.CallbackHolder.LastSprite = null;
				this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.CallbackHolder.RelaySprite10)));
				if (!this.CompletedSynchronously)
				{
					// Setting State to 0 sends the next call back into step 0, which builds a new
					// holder, parses AssetName again and restarts the primary load. Step 1 is
					// never reached from here.
					this.State = 0;
				}
				return true;
			}
			case 1u:
				if (this.CallbackHolder.LastSprite == null)
				{
					this.AssetPath = "PopupRaidHelpSelect";
					this.AssetHash = ResourceHandle.PackHandle(52u, 4294967287u, this.AssetId, 3u, 8u);
					this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, this.CallbackHolder.Callback));
					if (!this.CompletedSynchronously)
					{
						// Unhandled state, so the call after the fallback starts returns false
						// from default.
						this.State = 4;
					}
					return true;
				}
				this.State = -1;
				return false;
			case 2u:
				this.State = -1;
				return false;
			default:
				return false;
			}
		}

		public void ResetUnsupported2()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentValue6()
		{
			return this.Current;
		}

		private object GetCurrentValue7()
		{
			return this.Current;
		}

		public void ClearSynchronousFlag2()
		{
			this.CompletedSynchronously = false;
			this.State = -1;
		}

		private object GetCurrentValue82()
		{
			return this.Current;
		}

		/// <summary>
		/// Same shape as LoadRewardTitleSprite: returns true after starting a load, and step 0
		/// loops back to itself while loads stay asynchronous.
		/// </summary>
		public bool LoadDescriptionSprite()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
			{
				SpriteLoader.SkillIconLoader.LoadCallbackHolder loadCallbackHolder;
				this.CallbackHolder = (loadCallbackHolder = new SpriteLoader.SkillIconLoader.LoadCallbackHolder());
				loadCallbackHolder.Callback = this.OnLoaded;
				this.AssetHash = 1uL;
				// With +0, Substring starts at the marker itself. If the marker is absent,
				// LastIndexOf returns -1 and Substring(-1) throws ArgumentOutOfRangeException
				// before any load starts.
				this.AssetId = uint.Parse(this.AssetName.Substring(this.AssetName.LastIndexOf("multipleText") + 0));
				this.AssetHash = ResourceHandle.PackHandle(38u, 4294967220u, this.AssetId, 2u, 4u);
				this.AssetPath = "description" + this.AssetName;
				this.CallbackHolder.LastSprite = null;
				this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.CallbackHolder.RelaySprite07)));
				if (!this.CompletedSynchronously)
				{
					// State 0 makes the next call repeat step 0 with a new holder.
					this.State = 0;
				}
				return true;
			}
			case 1u:
				if (this.CallbackHolder.LastSprite == null)
				{
					this.AssetPath = "y";
					this.AssetHash = ResourceHandle.PackHandleAlt(17u, 4294967206u, this.AssetId, 6u, 2u);
					this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, this.CallbackHolder.Callback));
					if (!this.CompletedSynchronously)
					{
						this.State = 4;
					}
					return true;
				}
				this.State = -1;
				return false;
			case 2u:
				this.State = -1;
				return false;
			default:
				return false;
			}
		}

		/// <summary>
		/// Returns false after starting a load and true when finished, the same pattern as
		/// LoadCardSprite.
		/// </summary>
		public bool LoadScriptSprite()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
			{
				SpriteLoader.SkillIconLoader.LoadCallbackHolder loadCallbackHolder;
				this.CallbackHolder = (loadCallbackHolder = new SpriteLoader.SkillIconLoader.LoadCallbackHolder());
				loadCallbackHolder.Callback = this.OnLoaded;
				this.AssetHash = 1uL;
				// As in the description step, +0 keeps the marker in the parsed text, and a
				// missing marker makes Substring throw.
				this.AssetId = uint.Parse(this.AssetName.Substring(this.AssetName.LastIndexOf("scriptName") + 0));
				this.AssetHash = ResourceHandle.PackHandle(13u, 66u, this.AssetId, 0u, 5u);
				this.AssetPath = "PopupRaidHelpSelect" + this.AssetName;
				this.CallbackHolder.LastSprite = null;
				this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.CallbackHolder.RelaySprite08)));
				if (!this.CompletedSynchronously)
				{
					this.State = 0;
				}
				return false;
			}
			case 1u:
				if (this.CallbackHolder.LastSprite == null)
				{
					this.AssetPath = "passHash";
					this.AssetHash = ResourceHandle.PackHandle(94u, 69u, this.AssetId, 2u, 3u);
					this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, this.CallbackHolder.Callback));
					if (!this.CompletedSynchronously)
					{
						// State 5 has no case, so the next call returns true from default.
						this.State = 5;
					}
					return false;
				}
				this.State = -1;
				return true;
			case 2u:
				this.State = -1;
				return true;
			default:
				return true;
			}
		}

		private object GetCurrentValue9()
		{
			return this.Current;
		}

		private object GetCurrentValue102()
		{
			return this.Current;
		}

		public void ClearSynchronousFlag6()
		{
			this.CompletedSynchronously = false;
			this.State = -1;
		}

		private object GetCurrentValue112()
		{
			return this.Current;
		}

		/// <summary>
		/// Returns true from every branch, so the return value never signals completion. Only State
		/// shows progress.
		/// </summary>
		public bool LoadCorrelationSprite()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
			{
				SpriteLoader.SkillIconLoader.LoadCallbackHolder loadCallbackHolder;
				this.CallbackHolder = (loadCallbackHolder = new SpriteLoader.SkillIconLoader.LoadCallbackHolder());
				loadCallbackHolder.Callback = this.OnLoaded;
				this.AssetHash = 1uL;
				this.AssetId = uint.Parse(this.AssetName.Substring(this.AssetName.LastIndexOf("rewardMessage") + 1));
				this.AssetHash = ResourceHandle.PackHandleAlt(4294967239u, 73u, this.AssetId, 4u, 5u);
				this.AssetPath = "correlation/correlationList" + this.AssetName;
				this.CallbackHolder.LastSprite = null;
				this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.CallbackHolder.RelaySprite16)));
				if (!this.CompletedSynchronously)
				{
					this.State = 0;
				}
				return true;
			}
			case 1u:
				if (this.CallbackHolder.LastSprite == null)
				{
					this.AssetPath = "presentMsg";
					this.AssetHash = ResourceHandle.PackHandleWide(4294967173u, 4294967278u, this.AssetId, 8u, 8u);
					this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, this.CallbackHolder.Callback));
					if (!this.CompletedSynchronously)
					{
						// State 6 has no case and is treated like a finished machine.
						this.State = 6;
					}
					return true;
				}
				this.State = -1;
				return true;
			case 2u:
				this.State = -1;
				return true;
			default:
				return true;
			}
		}

		/// <summary>
		/// Rewinding is refused, like the other Reset stubs.
		/// </summary>
		public void ResetUnsupported3()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentValue12()
		{
			return this.Current;
		}

		public void ClearSynchronousFlag3()
		{
			this.CompletedSynchronously = false;
			this.State = -1;
		}

		private object GetCurrentValue13()
		{
			return this.Current;
		}

		private object GetCurrentValue142()
		{
			return this.Current;
		}

		public void SetSynchronousFlag2()
		{
			this.CompletedSynchronously = true;
			this.State = -1;
		}

		public void ResetUnsupported4()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentValue152()
		{
			return this.Current;
		}

		private object GetCurrentValue16()
		{
			return this.Current;
		}

		private object GetCurrentValue172()
		{
			return this.Current;
		}

		private object GetCurrentValue18()
		{
			return this.Current;
		}

		/// <summary>
		/// Returns true while a load is pending and false once a sprite is found or step 2 or
		/// default is reached.
		/// </summary>
		public bool LoadBackgroundSprite()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
			{
				SpriteLoader.SkillIconLoader.LoadCallbackHolder loadCallbackHolder;
				this.CallbackHolder = (loadCallbackHolder = new SpriteLoader.SkillIconLoader.LoadCallbackHolder());
				loadCallbackHolder.Callback = this.OnLoaded;
				this.AssetHash = 0uL;
				// The marker is kept in the substring (+0), and a missing marker makes
				// Substring(-1) throw.
				this.AssetId = uint.Parse(this.AssetName.Substring(this.AssetName.LastIndexOf("bg") + 0));
				this.AssetHash = ResourceHandle.PackHandleWide(79u, 4294967188u, this.AssetId, 1u, 0u);
				this.AssetPath = "mst_card_id" + this.AssetName;
				this.CallbackHolder.LastSprite = null;
				this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.CallbackHolder.RelaySprite15)));
				if (!this.CompletedSynchronously)
				{
					this.State = 1;
				}
				return true;
			}
			case 1u:
				if (this.CallbackHolder.LastSprite == null)
				{
					this.AssetPath = "helpUserData";
					this.AssetHash = ResourceHandle.PackHandleWide(4294967198u, 4294967237u, this.AssetId, 7u, 7u);
					this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, this.CallbackHolder.Callback));
					if (!this.CompletedSynchronously)
					{
						// Setting State back to 1 repeats the LastSprite check after each fallback
						// load. While no sprite arrives and loads stay asynchronous, every call
						// starts another fallback load and returns true.
						this.State = 1;
					}
					return true;
				}
				this.State = -1;
				return false;
			case 2u:
				this.State = -1;
				return false;
			default:
				return false;
			}
		}

		/// <summary>
		/// Returns false after starting a load and true when the machine is finished.
		/// </summary>
		public bool LoadEventStorySprite()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
			{
				SpriteLoader.SkillIconLoader.LoadCallbackHolder loadCallbackHolder;
				this.CallbackHolder = (loadCallbackHolder = new SpriteLoader.SkillIconLoader.LoadCallbackHolder());
				loadCallbackHolder.Callback = this.OnLoaded;
				this.AssetHash = 0uL;
				// The last occurrence of the marker is used. Example: for "a0007", LastIndexOf
				// gives 1, Substring(2) is "007", and uint.Parse accepts the leading zeros, so
				// AssetId is 7.
				this.AssetId = uint.Parse(this.AssetName.Substring(this.AssetName.LastIndexOf("000") + 1));
				this.AssetHash = ResourceHandle.PackHandleAlt(4294967261u, 4294967267u, this.AssetId, 6u, 1u);
				this.AssetPath = "mstEventStoryID" + this.AssetName;
				this.CallbackHolder.LastSprite = null;
				this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.CallbackHolder.RelaySprite11)));
				if (!this.CompletedSynchronously)
				{
					// State 0 reruns step 0 on the next call.
					this.State = 0;
				}
				return false;
			}
			case 1u:
				if (this.CallbackHolder.LastSprite == null)
				{
					this.AssetPath = "supporter_union_desc";
					this.AssetHash = ResourceHandle.PackHandleWide(37u, 4294967205u, this.AssetId, 6u, 2u);
					this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, this.CallbackHolder.Callback));
					if (!this.CompletedSynchronously)
					{
						// State 6 is unhandled, so the next call returns true from default.
						this.State = 6;
					}
					return false;
				}
				this.State = -1;
				return true;
			case 2u:
				this.State = -1;
				return true;
			default:
				return true;
			}
		}

		public void ResetUnsupported5()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentValue19()
		{
			return this.Current;
		}

		public void ResetUnsupported6()
		{
			throw new NotSupportedException();
		}

		public void ResetUnsupported7()
		{
			throw new NotSupportedException();
		}

		public void ResetUnsupported8()
		{
			throw new NotSupportedException();
		}

		public void ResetUnsupported9()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentValue202()
		{
			return this.Current;
		}

		public void ClearSynchronousFlag5()
		{
			this.CompletedSynchronously = false;
			this.State = -1;
		}

		public void ResetUnsupported10()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same effect as the other setters: the synchronous flag is set and the current run ends.
		/// </summary>
		public void SetSynchronousFlag3()
		{
			this.CompletedSynchronously = true;
			this.State = -1;
		}

		private object GetCurrentValue212()
		{
			return this.Current;
		}

		public void ResetUnsupported15()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns false on every path. Asynchronous loads move from step 0 to 1 to 2, and the step
		/// 2 case then finishes the machine.
		/// </summary>
		public bool LoadTutorialSprite()
		{
			uint num = (uint)this.State;

			this.State = -1;

			switch (num)
			{
			case 0u:
			{
				SpriteLoader.SkillIconLoader.LoadCallbackHolder loadCallbackHolder;
				this.CallbackHolder = (loadCallbackHolder = new SpriteLoader.SkillIconLoader.LoadCallbackHolder());
				loadCallbackHolder.Callback = this.OnLoaded;
				this.AssetHash = 1uL;
				this.AssetId = uint.Parse(this.AssetName.Substring(this.AssetName.LastIndexOf("type") + 1));
				this.AssetHash = ResourceHandle.PackHandle(43u, 99u, this.AssetId, 4u, 6u);
				this.AssetPath = "tutorial/battleGenerator" + this.AssetName;
				this.CallbackHolder.LastSprite = null;
				this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.CallbackHolder.RelaySprite17)));
				if (!this.CompletedSynchronously)
				{
					this.State = 1;
				}
				return false;
			}
			case 1u:
				if (this.CallbackHolder.LastSprite == null)
				{
					this.AssetPath = "tutorial/skinshipProcess";
					this.AssetHash = ResourceHandle.PackHandleWide(104u, 4294967234u, this.AssetId, 1u, 5u);
					this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, this.CallbackHolder.Callback));
					if (!this.CompletedSynchronously)
					{
						// Unlike the other Load methods, this fallback moves to the handled step
						// 2, which sets State to -1 on the next call.
						this.State = 2;
					}
					return false;
				}
				this.State = -1;
				return false;
			case 2u:
				this.State = -1;
				return false;
			default:
				return false;
			}
		}

		public void ResetUnsupported11()
		{
			throw new NotSupportedException();
		}

		public void ResetUnsupported12()
		{
			throw new NotSupportedException();
		}

		public void ResetUnsupported13()
		{
			throw new NotSupportedException();
		}

		public void ResetUnsupported14()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentValue223()
		{
			return this.Current;
		}

		/// <summary>
		/// Drives the enumerator for Unity. Call 1 starts the primary load and returns true, so the
		/// host waits on Current. Call 2 starts the fallback only if LastSprite is still null and
		/// returns true. Call 3 reaches step 2 and returns false. When CompletedSynchronously is
		/// set, State stays -1 and the following call returns false.
		/// </summary>
		public bool MoveNext()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
			{
				SpriteLoader.SkillIconLoader.LoadCallbackHolder loadCallbackHolder;
				this.CallbackHolder = (loadCallbackHolder = new SpriteLoader.SkillIconLoader.LoadCallbackHolder());
				loadCallbackHolder.Callback = this.OnLoaded;
				this.AssetHash = 0uL;
				// Example: for AssetName "banner_12", LastIndexOf("_") is 6, Substring(7) is "12"
				// and AssetId is 12. A name with no underscore is parsed whole, so "12" works but
				// "banner" throws FormatException.
				this.AssetId = uint.Parse(this.AssetName.Substring(this.AssetName.LastIndexOf("_") + 1));
				this.AssetHash = ResourceHandle.PackHandle(19u, 16u, this.AssetId, 6u, 3u);
				this.AssetPath = "event/unionbattle/" + this.AssetName;
				this.CallbackHolder.LastSprite = null;
				this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.CallbackHolder.RelaySprite01)));
				if (!this.CompletedSynchronously)
				{
					this.State = 1;
				}
				// Returning true keeps the enumerator alive so the host can yield Current and call
				// MoveNext again.
				return true;
			}
			case 1u:
				if (this.CallbackHolder.LastSprite == null)
				{
					this.AssetPath = "event/unionbattle/background_01";
					// The fallback packs the same arguments as the primary load, so only AssetPath
					// differs between the two requests.
					this.AssetHash = ResourceHandle.PackHandle(19u, 16u, this.AssetId, 6u, 3u);
					this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.AssetPath, this.AssetHash, this.CallbackHolder.Callback));
					if (!this.CompletedSynchronously)
					{
						this.State = 2;
					}
					// State 2 leads to the handled case below, which finishes on the next call.
					return true;
				}
				this.State = -1;
				return false;
			// Reached after the fallback load. It ends the enumeration whether or not the fallback
			// produced a sprite.
			case 2u:
				this.State = -1;
				return false;
			default:
				return false;
			}
		}

		private object GetCurrentValue23()
		{
			return this.Current;
		}

		private object GetCurrentValue24()
		{
			return this.Current;
		}

		/// <summary>
		/// Sets CompletedSynchronously to false and State to -1, which ends any step still pending.
		/// </summary>
		public void ClearSynchronousFlag4()
		{
			this.CompletedSynchronously = false;
			this.State = -1;
		}

		/// <summary>
		/// Rewinding is refused here as well. The enumerator has no way to restart from outside.
		/// </summary>
		public void ResetUnsupported16()
		{
			throw new NotSupportedException();
		}

		public void ResetUnsupported17()
		{
			throw new NotSupportedException();
		}

		public void ResetUnsupported18()
		{
			throw new NotSupportedException();
		}
	}
}
