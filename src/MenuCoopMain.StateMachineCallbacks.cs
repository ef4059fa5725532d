/*
 * Holds the callbacks that the coop menu's coroutine state machine passes to asynchronous work.
 * The sprite handlers put a loaded sprite on the menu's banner or background image and add its
 * load key to the menu's m_uKey collection. The reward handler fills the personal-reward view and
 * its caption. MenuLoadHandler opens one fixed scene with stored arguments. Handlers reach the
 * menu through Owner.Owner, so Owner must be set before any callback fires.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuCoopMain : BaseMenu
{
	private sealed partial class CoopMenuStateMachine : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class CallbackHandlers
		{
			internal CoopMenuStateMachine Owner;
			internal Action OnComplete;

			/// <summary>
			/// Background sprites go through ApplyIcon, which also resizes the image to the
			/// sprite's native size; the banner path keeps the banner's current size.
			/// </summary>
			internal void ShowBackgroundSprite17(ulong key, ResourceHandle handle, Sprite sprite) => ApplyIcon(key, handle, sprite);
			internal void ShowBannerSprite8(ulong key, ResourceHandle handle, Sprite sprite) => ShowBannerSprite11(key, handle, sprite);
			internal void ShowBannerSprite11(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_BannerImage.sprite = sprite;
				Owner.Owner.m_uKey.Add(key);
			}
			internal void InvokeCallback15() => InvokeCallback11();
			internal void InvokeCallback11()
			{
				// If no completion action was assigned, the callback does nothing.
				if (OnComplete != null) OnComplete();
			}

			internal void ApplyIcon(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_BG.sprite = sprite;
				Owner.Owner.m_BG.SetNativeSize();
				Owner.Owner.m_uKey.Add(key);
			}
		}

		private sealed class RewardCallbacks
		{
			internal RewardItem RewardView;

			internal CoopMenuStateMachine Owner;

			private static Action<uint, uint> cachedCallback;

			internal void ShowElnotecRewardItem(string name, ulong key, Sprite sprite) => ShowSubCardReward(name, key, sprite);

			/// <summary>
			/// The incoming name is shown as is unless the reward is item type 3, in which case it
			/// is rebuilt from card data.
			/// </summary>
			internal void ShowSubCardReward(string name, ulong key, Sprite sprite)
			{
				MenuCoopMain menu = Owner.Owner;
				if (menu.m_Data.PersonalReward.ItemType == 3)
				{
					// For item type 3, the card master row is looked up by the reward's ItemId as
					// a string. The caption becomes the nickname and card name in
					// SUB_CARD_NAME_FORMAT, or the card name alone when the nickname is empty.
					CardMaster card = MasterTable<CardMaster>.Lookup(menu.m_Data.PersonalReward.ItemId.ToString());
					name = string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format(SUB_CARD_NAME_FORMAT, card.Nickname, card.CardName);
					// The navigation delegate is created once and stored in a static field, so
					// every handler instance passes the same Action.
					if (cachedCallback == null)
					{
						cachedCallback = NavigateToMenuCoopMain;
					}
					RewardView.Init(sprite, 0, (BuildConfig.ItemCategory)menu.m_Data.PersonalReward.ItemType, menu.m_Data.PersonalReward.ItemId, 0u, cachedCallback, 1);
				}
				else
				{
					RewardView.Init(sprite, 0, (BuildConfig.ItemCategory)menu.m_Data.PersonalReward.ItemType, menu.m_Data.PersonalReward.ItemId);
				}
				menu.m_PersonRewardNameText.text = name;
				// Adds a second caption line with the localized CROSS_KEY text (empty if missing)
				// and the formatted count; for example, a count of 5 gives "name", a newline, then
				// that text followed by 5.
				menu.m_PersonRewardNameText.text += "\n" + TextLocalizer.GetText(CROSS_KEY, string.Empty) + NumberFormatter.FormatNumber(menu.m_Data.PersonalReward.Count);
				menu.m_uKey.Add(key);
			}

			private static void NavigateToMenuCoopMain(uint id, uint subId)
			{
				UserSession.ChangeMenu(id, subId, SceneId.MenuCoopMain, null, null);
			}
		}
	}

	private sealed partial class MenuLoadHandler
	{
		/// <summary>
		/// The same argument dictionary goes to every load. The final flag is true only for
		/// GachaResultAnimation, ArmySelect and None.
		/// </summary>
		internal Dictionary<string, object> LoadArguments;

		internal void LoadPvPBattleConfirm()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuPvPBattleConfirm, LoadArguments, false);
		}

		internal void LoadCoopReward()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuCoopReward, LoadArguments, false);
		}

		internal void LoadSpecialBattleSelect()
		{
			UnitySceneManager.LoadMenu(SceneId.NotUse_MenuSpecialBattleSelect, LoadArguments, false);
		}

		internal void LoadGachaResultAnimation()
		{
			UnitySceneManager.LoadMenu(SceneId.GachaResultAnimation, LoadArguments, true);
		}

		internal void LoadBoot()
		{
			UnitySceneManager.LoadMenu(SceneId.Boot, LoadArguments, false);
		}

		internal void LoadArmySelect()
		{
			UnitySceneManager.LoadMenu(SceneId.ArmySelect, LoadArguments, true);
		}

		internal void LoadEventStoryVoice()
		{
			UnitySceneManager.LoadMenu(SceneId.EventStoryVoiceMenu, LoadArguments, false);
		}

		internal void LoadUserProfile()
		{
			UnitySceneManager.LoadMenu(SceneId.OptionUserProfile, LoadArguments, false);
		}

		internal void LoadAlbumCharaSelect()
		{
			UnitySceneManager.LoadMenu(SceneId.AlbumCharaSelect, LoadArguments, false);
		}

		internal void LoadAlbumCharaCardSelect()
		{
			UnitySceneManager.LoadMenu(SceneId.AlbumCharaCardSelect, LoadArguments, false);
		}

		internal void LoadRanking()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuRanking, LoadArguments, false);
		}

		internal void LoadNone()
		{
			UnitySceneManager.LoadMenu(SceneId.None, LoadArguments, true);
		}

		internal void LoadFriendSearch()
		{
			UnitySceneManager.LoadMenu(SceneId.FriendSearchMenu, LoadArguments, false);
		}
	}
}
