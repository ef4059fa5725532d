/*
 * Sets up one reward entry of a union battle menu coroutine from the owning menu's EventUserData,
 * with one InitRewardBy… method per matching rule. Each of these methods tests one EventUserData
 * value against a constant. On a match it looks up a CardMaster row by another value's decimal
 * string, builds a display name, and calls the seven-argument RewardView.Init with a unit level, a
 * tap callback and a trailing 0 or 1. Otherwise it calls the four-argument Init with no callback.
 * Both branches then add resourceKey to the owner's m_ResourceKeyList, and the static callbacks
 * pass the reward id and type to UserSession with a fixed SceneId.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class UnionBattleMainMenu : BaseMenu
{
	private sealed partial class UnionBattleMenuCoroutine : IEnumerator<object>, IEnumerator, IDisposable
	{
		private sealed partial class RewardClosure
		{
			/// <summary>
			/// Matches when JFBBIEFBAPH() is 8. The card key comes from OMOPPHAOLOM() and the
			/// quantity from the NKCDDJNPBKJ property, with unit level 1, trailing argument 1 and
			/// OpenReward117 as the default callback.
			/// </summary>
			internal void InitRewardByTypeEight(string name, ulong resourceKey, Sprite icon)
			{
				if (Coroutine.Owner.EventUserData.JFBBIEFBAPH() == 8)
				{
					// The uint is turned into its decimal string for the lookup, so a value of
					// 10021 looks up the key "10021".
					CardMaster card = MasterTable<CardMaster>.Lookup(Coroutine.Owner.EventUserData.OMOPPHAOLOM().ToString());
					// An empty or null Nickname gives the plain card name. Otherwise
					// SUB_CARD_NAME_FORMAT is filled with Nickname as argument {0} and the card
					// name as argument {1}.
					name = (string.IsNullOrEmpty(card.Nickname) ? card.ENBFBEOLFGF() : string.Format(SUB_CARD_NAME_FORMAT, card.Nickname, card.ENBFBEOLFGF()));
					RewardItem rewardView = RewardView;
					Sprite sprite = icon;
					uint icon_id = Coroutine.Owner.EventUserData.OCFCAFLBOGB;
					int reward_type = Coroutine.Owner.EventUserData.MCAAIDCGDKF();
					uint quantity = Coroutine.Owner.EventUserData.NKCDDJNPBKJ;
					int unitLevel = 1;
					// RewardCallback is shared by every Init method here and is only assigned
					// while null. If an earlier call already set it, that delegate is kept and the
					// one named here is not used.
					if (RewardCallback == null)
					{
						RewardCallback = OpenReward117;
					}
					// The seven-argument overload carries the callback and the trailing 0/1 value.
					// The non-matching branch below uses the four-argument overload, which passes
					// neither.
					rewardView.Init(sprite, (int)icon_id, (BuildConfig.ItemCategory)reward_type, quantity, (uint)unitLevel, RewardCallback, 1);
				}
				else
				{
					// When the value is not 8, the icon id, category and quantity come from other
					// EventUserData members, and no card lookup or callback setup happens.
					RewardView.Init(icon, (int)Coroutine.Owner.EventUserData.OCFCAFLBOGB, (BuildConfig.ItemCategory)Coroutine.Owner.EventUserData.EIFJDMLCFHD(), Coroutine.Owner.EventUserData.GCHDDKIHFLJ());
				}
				// Runs after either branch, so each call records its resourceKey in the owner's
				// list whether or not the card branch was taken.
				Coroutine.Owner.m_ResourceKeyList.Add(resourceKey);
			}

			/// <summary>
			/// Matches when MCAAIDCGDKF() is 8. That same member is reused as the category, so this
			/// branch always passes category 8. GCHDDKIHFLJ() serves as both the card key and the
			/// quantity, and the trailing argument is 0.
			/// </summary>
			internal void InitRewardByCountEight(string name, ulong resourceKey, Sprite icon)
			{
				if (Coroutine.Owner.EventUserData.MCAAIDCGDKF() == 8)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Coroutine.Owner.EventUserData.GCHDDKIHFLJ().ToString());
					// With an empty Nickname this picks CardName. The formatted form uses
					// ENBFBEOLFGF() as argument {1}, so the two cases can take the name from
					// different members.
					name = (string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format(SUB_CARD_NAME_FORMAT, card.Nickname, card.ENBFBEOLFGF()));
					RewardItem rewardView = RewardView;
					Sprite sprite = icon;
					uint icon_id = Coroutine.Owner.EventUserData.OCFCAFLBOGB;
					int reward_type = Coroutine.Owner.EventUserData.MCAAIDCGDKF();
					uint quantity = Coroutine.Owner.EventUserData.GCHDDKIHFLJ();
					int unitLevel = 1;
					if (RewardCallback == null)
					{
						RewardCallback = RouteRewardDefault;
					}
					rewardView.Init(sprite, (int)icon_id, (BuildConfig.ItemCategory)reward_type, quantity, (uint)unitLevel, RewardCallback, 0);
				}
				else
				{
					RewardView.Init(icon, (int)Coroutine.Owner.EventUserData.KJOPFILHPKH(), (BuildConfig.ItemCategory)Coroutine.Owner.EventUserData.BPMMGGPJGFN(), Coroutine.Owner.EventUserData.GCHDDKIHFLJ());
				}
				Coroutine.Owner.m_ResourceKeyList.Add(resourceKey);
			}

			/// <summary>
			/// Passes the id and type to UserSession.EEOMDOOGEEI with SceneId cast from 98 and two
			/// null trailing arguments. InitRewardByCountEight and InitRewardByRankFive set it as
			/// their default callback.
			/// </summary>
			private static void RouteRewardDefault(uint rewardId, uint rewardType)
			{
				UserSession.EEOMDOOGEEI(rewardId, rewardType, (SceneId)98, null, null);
			}

			/// <summary>
			/// Matches when MCAAIDCGDKF() is 5. OMOPPHAOLOM() supplies both the card key and the
			/// quantity, so a value of 42 looks up "42" and shows quantity 42. The category comes
			/// from BPMMGGPJGFN().
			/// </summary>
			internal void InitRewardByTypeFive(string name, ulong resourceKey, Sprite icon)
			{
				if (Coroutine.Owner.EventUserData.MCAAIDCGDKF() == 5)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Coroutine.Owner.EventUserData.OMOPPHAOLOM().ToString());
					name = (string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format(SUB_CARD_NAME_FORMAT, card.Nickname, card.ENBFBEOLFGF()));
					RewardItem rewardView = RewardView;
					Sprite sprite = icon;
					uint icon_id = Coroutine.Owner.EventUserData.HGDEOMPINCG();
					int reward_type = Coroutine.Owner.EventUserData.BPMMGGPJGFN();
					uint quantity = Coroutine.Owner.EventUserData.OMOPPHAOLOM();
					int unitLevel = 1;
					if (RewardCallback == null)
					{
						// OpenRewardMinus114 becomes the default here only if no earlier call set
						// RewardCallback.
						RewardCallback = OpenRewardMinus114;
					}
					rewardView.Init(sprite, (int)icon_id, (BuildConfig.ItemCategory)reward_type, quantity, (uint)unitLevel, RewardCallback, 1);
				}
				else
				{
					RewardView.Init(icon, (int)Coroutine.Owner.EventUserData.EHONNKPHPKF(), (BuildConfig.ItemCategory)Coroutine.Owner.EventUserData.BPMMGGPJGFN(), Coroutine.Owner.EventUserData.NKCDDJNPBKJ);
				}
				Coroutine.Owner.m_ResourceKeyList.Add(resourceKey);
			}

			/// <summary>
			/// Matches when EIFJDMLCFHD() is 4. The card is keyed by NKCDDJNPBKJ, while the
			/// quantity comes from GCHDDKIHFLJ(). Unit level 0 and trailing argument 0 are passed,
			/// with RouteReward108 as the default callback.
			/// </summary>
			internal void InitRewardByFlagFour(string name, ulong resourceKey, Sprite icon)
			{
				if (Coroutine.Owner.EventUserData.EIFJDMLCFHD() == 4)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Coroutine.Owner.EventUserData.NKCDDJNPBKJ.ToString());
					name = (string.IsNullOrEmpty(card.Nickname) ? card.GPOIFOICIMI() : string.Format(SUB_CARD_NAME_FORMAT, card.Nickname, card.ENBFBEOLFGF()));
					RewardItem rewardView = RewardView;
					Sprite sprite = icon;
					uint icon_id = Coroutine.Owner.EventUserData.KJOPFILHPKH();
					int reward_type = Coroutine.Owner.EventUserData.IECEFPDLGPL;
					uint quantity = Coroutine.Owner.EventUserData.GCHDDKIHFLJ();
					int unitLevel = 0;
					if (RewardCallback == null)
					{
						RewardCallback = RouteReward108;
					}
					rewardView.Init(sprite, (int)icon_id, (BuildConfig.ItemCategory)reward_type, quantity, (uint)unitLevel, RewardCallback, 0);
				}
				else
				{
					RewardView.Init(icon, (int)Coroutine.Owner.EventUserData.HGDEOMPINCG(), (BuildConfig.ItemCategory)Coroutine.Owner.EventUserData.JFBBIEFBAPH(), Coroutine.Owner.EventUserData.GCHDDKIHFLJ());
				}
				Coroutine.Owner.m_ResourceKeyList.Add(resourceKey);
			}

			/// <summary>
			/// Matches when BPMMGGPJGFN() is 8. The category is read back from the same member, so
			/// it is 8 whenever this branch runs. The default callback is the BIJOBOHJNEH wrapper.
			/// </summary>
			internal void InitRewardByLevelEight(string name, ulong resourceKey, Sprite icon)
			{
				if (Coroutine.Owner.EventUserData.BPMMGGPJGFN() == 8)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Coroutine.Owner.EventUserData.NKCDDJNPBKJ.ToString());
					name = (string.IsNullOrEmpty(card.Nickname) ? card.ENBFBEOLFGF() : string.Format(SUB_CARD_NAME_FORMAT, card.Nickname, card.ENBFBEOLFGF()));
					RewardItem rewardView = RewardView;
					Sprite sprite = icon;
					uint icon_id = Coroutine.Owner.EventUserData.OCFCAFLBOGB;
					int reward_type = Coroutine.Owner.EventUserData.BPMMGGPJGFN();
					uint quantity = Coroutine.Owner.EventUserData.GCHDDKIHFLJ();
					int unitLevel = 1;
					if (RewardCallback == null)
					{
						RewardCallback = BIJOBOHJNEH;
					}
					rewardView.Init(sprite, (int)icon_id, (BuildConfig.ItemCategory)reward_type, quantity, (uint)unitLevel, RewardCallback, 1);
				}
				else
				{
					RewardView.Init(icon, (int)Coroutine.Owner.EventUserData.AKOMOPOLNEA(), (BuildConfig.ItemCategory)Coroutine.Owner.EventUserData.JFBBIEFBAPH(), Coroutine.Owner.EventUserData.NKCDDJNPBKJ);
				}
				Coroutine.Owner.m_ResourceKeyList.Add(resourceKey);
			}

			/// <summary>
			/// Matches when EIFJDMLCFHD() is 2. The card key is GCHDDKIHFLJ(), the icon id
			/// EHONNKPHPKF(), the category JNCHHMLGOCH() and the quantity OMOPPHAOLOM().
			/// </summary>
			internal void InitRewardByTypeTwo(string name, ulong resourceKey, Sprite icon)
			{
				if (Coroutine.Owner.EventUserData.EIFJDMLCFHD() == 2)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Coroutine.Owner.EventUserData.GCHDDKIHFLJ().ToString());
					name = (string.IsNullOrEmpty(card.Nickname) ? card.ENBFBEOLFGF() : string.Format(SUB_CARD_NAME_FORMAT, card.Nickname, card.ENBFBEOLFGF()));
					RewardItem rewardView = RewardView;
					Sprite sprite = icon;
					uint icon_id = Coroutine.Owner.EventUserData.EHONNKPHPKF();
					int reward_type = Coroutine.Owner.EventUserData.JNCHHMLGOCH();
					uint quantity = Coroutine.Owner.EventUserData.OMOPPHAOLOM();
					int unitLevel = 1;
					if (RewardCallback == null)
					{
						RewardCallback = KIDOCBJLJKL;
					}
					rewardView.Init(sprite, (int)icon_id, (BuildConfig.ItemCategory)reward_type, quantity, (uint)unitLevel, RewardCallback, 1);
				}
				else
				{
					RewardView.Init(icon, (int)Coroutine.Owner.EventUserData.OCFCAFLBOGB, (BuildConfig.ItemCategory)Coroutine.Owner.EventUserData.MCAAIDCGDKF(), Coroutine.Owner.EventUserData.OMOPPHAOLOM());
				}
				Coroutine.Owner.m_ResourceKeyList.Add(resourceKey);
			}

			/// <summary>
			/// Compares the IECEFPDLGPL property with 3 and reuses it as the category on both
			/// branches. Trace: IECEFPDLGPL 3 and NKCDDJNPBKJ 500 look up "500" and call Init with
			/// category 3, quantity 500, level 0 and trailing argument 1. Any other IECEFPDLGPL
			/// uses the four-argument form with that value as the category.
			/// </summary>
			internal void InitRewardByRankThree(string name, ulong resourceKey, Sprite icon)
			{
				if (Coroutine.Owner.EventUserData.IECEFPDLGPL == 3)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Coroutine.Owner.EventUserData.NKCDDJNPBKJ.ToString());
					// Both the plain and the formatted name take CardName here, so the nickname
					// case only adds the prefix produced by SUB_CARD_NAME_FORMAT.
					name = (string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format(SUB_CARD_NAME_FORMAT, card.Nickname, card.CardName));
					RewardItem rewardView = RewardView;
					Sprite sprite = icon;
					uint icon_id = Coroutine.Owner.EventUserData.OCFCAFLBOGB;
					int reward_type = Coroutine.Owner.EventUserData.IECEFPDLGPL;
					uint quantity = Coroutine.Owner.EventUserData.NKCDDJNPBKJ;
					int unitLevel = 0;
					if (RewardCallback == null)
					{
						// OpenUnionBattleReward is assigned directly, without going through one of
						// the wrappers below.
						RewardCallback = OpenUnionBattleReward;
					}
					rewardView.Init(sprite, (int)icon_id, (BuildConfig.ItemCategory)reward_type, quantity, (uint)unitLevel, RewardCallback, 1);
				}
				else
				{
					RewardView.Init(icon, (int)Coroutine.Owner.EventUserData.OCFCAFLBOGB, (BuildConfig.ItemCategory)Coroutine.Owner.EventUserData.IECEFPDLGPL, Coroutine.Owner.EventUserData.NKCDDJNPBKJ);
				}
				Coroutine.Owner.m_ResourceKeyList.Add(resourceKey);
			}

			/// <summary>
			/// These three wrappers pass their arguments to OpenUnionBattleReward unchanged.
			/// InitRewardByLevelEight uses BIJOBOHJNEH, InitRewardByTypeTwo and InitRewardByStarTwo
			/// use KIDOCBJLJKL, and InitRewardByTypeTwoAlt uses HANKOPEHPFH.
			/// </summary>
			private static void BIJOBOHJNEH(uint rewardId, uint rewardType) => OpenUnionBattleReward(rewardId, rewardType);
			private static void KIDOCBJLJKL(uint rewardId, uint rewardType) => OpenUnionBattleReward(rewardId, rewardType);
			private static void HANKOPEHPFH(uint rewardId, uint rewardType) => OpenUnionBattleReward(rewardId, rewardType);

			/// <summary>
			/// Calls UserSession.PFICNBHOINL with the named SceneId.UnionBattleMainMenu member
			/// rather than a cast number. All three wrappers above end here.
			/// </summary>
			private static void OpenUnionBattleReward(uint rewardId, uint rewardType)
			{
				UserSession.PFICNBHOINL(rewardId, rewardType, SceneId.UnionBattleMainMenu, null, null);
			}

			private static void RouteRewardMinus102(uint rewardId, uint rewardType)
			{
				UserSession.EEOMDOOGEEI(rewardId, rewardType, (SceneId)(-102), null, null);
			}

			/// <summary>
			/// Matches when JNCHHMLGOCH() is 0. The formatted name uses GPOIFOICIMI() as argument
			/// {1}, but the plain name uses ENBFBEOLFGF(). The icon id comes from AKOMOPOLNEA() and
			/// the category from EIFJDMLCFHD().
			/// </summary>
			internal void InitRewardByStarZero(string name, ulong resourceKey, Sprite icon)
			{
				if (Coroutine.Owner.EventUserData.JNCHHMLGOCH() == 0)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Coroutine.Owner.EventUserData.OMOPPHAOLOM().ToString());
					name = (string.IsNullOrEmpty(card.Nickname) ? card.ENBFBEOLFGF() : string.Format(SUB_CARD_NAME_FORMAT, card.Nickname, card.GPOIFOICIMI()));
					RewardItem rewardView = RewardView;
					Sprite sprite = icon;
					uint icon_id = Coroutine.Owner.EventUserData.AKOMOPOLNEA();
					int reward_type = Coroutine.Owner.EventUserData.EIFJDMLCFHD();
					uint quantity = Coroutine.Owner.EventUserData.GCHDDKIHFLJ();
					int unitLevel = 1;
					if (RewardCallback == null)
					{
						RewardCallback = OpenReward117;
					}
					rewardView.Init(sprite, (int)icon_id, (BuildConfig.ItemCategory)reward_type, quantity, (uint)unitLevel, RewardCallback, 1);
				}
				else
				{
					RewardView.Init(icon, (int)Coroutine.Owner.EventUserData.HGDEOMPINCG(), (BuildConfig.ItemCategory)Coroutine.Owner.EventUserData.JFBBIEFBAPH(), Coroutine.Owner.EventUserData.OMOPPHAOLOM());
				}
				Coroutine.Owner.m_ResourceKeyList.Add(resourceKey);
			}

			/// <summary>
			/// Casts -114 to SceneId, which C# allows for any value of the enum's underlying type,
			/// and passes it to UserSession.PFICNBHOINL. Only InitRewardByTypeFive uses this
			/// callback.
			/// </summary>
			private static void OpenRewardMinus114(uint rewardId, uint rewardType)
			{
				UserSession.PFICNBHOINL(rewardId, rewardType, (SceneId)(-114), null, null);
			}

			/// <summary>
			/// Matches when IECEFPDLGPL is 2, the same test as InitRewardByStarTwo. The two differ
			/// in which members feed the key, icon, category and callback, so both branches can
			/// match at once.
			/// </summary>
			internal void InitRewardByRankTwo(string name, ulong resourceKey, Sprite icon)
			{
				if (Coroutine.Owner.EventUserData.IECEFPDLGPL == 2)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Coroutine.Owner.EventUserData.OMOPPHAOLOM().ToString());
					name = (string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format(SUB_CARD_NAME_FORMAT, card.Nickname, card.CardName));
					RewardItem rewardView = RewardView;
					Sprite sprite = icon;
					uint icon_id = Coroutine.Owner.EventUserData.EHONNKPHPKF();
					int reward_type = Coroutine.Owner.EventUserData.BPMMGGPJGFN();
					uint quantity = Coroutine.Owner.EventUserData.GCHDDKIHFLJ();
					int unitLevel = 0;
					if (RewardCallback == null)
					{
						RewardCallback = RouteRewardMinus122;
					}
					rewardView.Init(sprite, (int)icon_id, (BuildConfig.ItemCategory)reward_type, quantity, (uint)unitLevel, RewardCallback, 1);
				}
				else
				{
					RewardView.Init(icon, (int)Coroutine.Owner.EventUserData.EHONNKPHPKF(), (BuildConfig.ItemCategory)Coroutine.Owner.EventUserData.EIFJDMLCFHD(), Coroutine.Owner.EventUserData.NKCDDJNPBKJ);
				}
				Coroutine.Owner.m_ResourceKeyList.Add(resourceKey);
			}

			/// <summary>
			/// Matches when IECEFPDLGPL is 5. The category comes from JFBBIEFBAPH() rather than
			/// from the tested value, and GCHDDKIHFLJ() is the card key while OMOPPHAOLOM() is the
			/// quantity.
			/// </summary>
			internal void InitRewardByRankFive(string name, ulong resourceKey, Sprite icon)
			{
				if (Coroutine.Owner.EventUserData.IECEFPDLGPL == 5)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Coroutine.Owner.EventUserData.GCHDDKIHFLJ().ToString());
					name = (string.IsNullOrEmpty(card.Nickname) ? card.ENBFBEOLFGF() : string.Format(SUB_CARD_NAME_FORMAT, card.Nickname, card.ENBFBEOLFGF()));
					RewardItem rewardView = RewardView;
					Sprite sprite = icon;
					uint icon_id = Coroutine.Owner.EventUserData.EHONNKPHPKF();
					int reward_type = Coroutine.Owner.EventUserData.JFBBIEFBAPH();
					uint quantity = Coroutine.Owner.EventUserData.OMOPPHAOLOM();
					int unitLevel = 0;
					if (RewardCallback == null)
					{
						RewardCallback = RouteRewardDefault;
					}
					rewardView.Init(sprite, (int)icon_id, (BuildConfig.ItemCategory)reward_type, quantity, (uint)unitLevel, RewardCallback, 1);
				}
				else
				{
					RewardView.Init(icon, (int)Coroutine.Owner.EventUserData.KJOPFILHPKH(), (BuildConfig.ItemCategory)Coroutine.Owner.EventUserData.EIFJDMLCFHD(), Coroutine.Owner.EventUserData.GCHDDKIHFLJ());
				}
				Coroutine.Owner.m_ResourceKeyList.Add(resourceKey);
			}

			/// <summary>
			/// Matches when EIFJDMLCFHD() is 5. It passes unit level 0 and trailing argument 0, as
			/// InitRewardByFlagFour does, and shares RouteReward108 as its default callback.
			/// </summary>
			internal void InitRewardByFlagFive(string name, ulong resourceKey, Sprite icon)
			{
				if (Coroutine.Owner.EventUserData.EIFJDMLCFHD() == 5)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Coroutine.Owner.EventUserData.OMOPPHAOLOM().ToString());
					name = (string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format(SUB_CARD_NAME_FORMAT, card.Nickname, card.ENBFBEOLFGF()));
					RewardItem rewardView = RewardView;
					Sprite sprite = icon;
					uint icon_id = Coroutine.Owner.EventUserData.HGDEOMPINCG();
					int reward_type = Coroutine.Owner.EventUserData.JFBBIEFBAPH();
					uint quantity = Coroutine.Owner.EventUserData.NKCDDJNPBKJ;
					int unitLevel = 0;
					if (RewardCallback == null)
					{
						RewardCallback = RouteReward108;
					}
					rewardView.Init(sprite, (int)icon_id, (BuildConfig.ItemCategory)reward_type, quantity, (uint)unitLevel, RewardCallback, 0);
				}
				else
				{
					// The fallback category is the IECEFPDLGPL property, unlike the card branch,
					// which takes it from JFBBIEFBAPH().
					RewardView.Init(icon, (int)Coroutine.Owner.EventUserData.HGDEOMPINCG(), (BuildConfig.ItemCategory)Coroutine.Owner.EventUserData.IECEFPDLGPL, Coroutine.Owner.EventUserData.OMOPPHAOLOM());
				}
				Coroutine.Owner.m_ResourceKeyList.Add(resourceKey);
			}

			/// <summary>
			/// Matches when IECEFPDLGPL is 2. The name is built from GPOIFOICIMI() when there is no
			/// nickname, and the default callback is the KIDOCBJLJKL wrapper.
			/// </summary>
			internal void InitRewardByStarTwo(string name, ulong resourceKey, Sprite icon)
			{
				if (Coroutine.Owner.EventUserData.IECEFPDLGPL == 2)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Coroutine.Owner.EventUserData.NKCDDJNPBKJ.ToString());
					name = (string.IsNullOrEmpty(card.Nickname) ? card.GPOIFOICIMI() : string.Format(SUB_CARD_NAME_FORMAT, card.Nickname, card.ENBFBEOLFGF()));
					RewardItem rewardView = RewardView;
					Sprite sprite = icon;
					uint icon_id = Coroutine.Owner.EventUserData.AKOMOPOLNEA();
					int reward_type = Coroutine.Owner.EventUserData.EIFJDMLCFHD();
					uint quantity = Coroutine.Owner.EventUserData.GCHDDKIHFLJ();
					int unitLevel = 0;
					if (RewardCallback == null)
					{
						RewardCallback = KIDOCBJLJKL;
					}
					rewardView.Init(sprite, (int)icon_id, (BuildConfig.ItemCategory)reward_type, quantity, (uint)unitLevel, RewardCallback, 1);
				}
				else
				{
					RewardView.Init(icon, (int)Coroutine.Owner.EventUserData.EHONNKPHPKF(), (BuildConfig.ItemCategory)Coroutine.Owner.EventUserData.JNCHHMLGOCH(), Coroutine.Owner.EventUserData.GCHDDKIHFLJ());
				}
				Coroutine.Owner.m_ResourceKeyList.Add(resourceKey);
			}

			/// <summary>
			/// Passes the id and type to UserSession.EEOMDOOGEEI with SceneId cast from -122. Only
			/// InitRewardByRankTwo uses it.
			/// </summary>
			private static void RouteRewardMinus122(uint rewardId, uint rewardType)
			{
				UserSession.EEOMDOOGEEI(rewardId, rewardType, (SceneId)(-122), null, null);
			}

			/// <summary>
			/// Calls UserSession.PFICNBHOINL with SceneId cast from 117. InitRewardByTypeEight and
			/// InitRewardByStarZero use it as their default.
			/// </summary>
			private static void OpenReward117(uint rewardId, uint rewardType)
			{
				UserSession.PFICNBHOINL(rewardId, rewardType, (SceneId)117, null, null);
			}

			private static void RouteReward96(uint rewardId, uint rewardType)
			{
				UserSession.EEOMDOOGEEI(rewardId, rewardType, (SceneId)96, null, null);
			}

			/// <summary>
			/// Calls UserSession.EEOMDOOGEEI with SceneId cast from 108. Both InitRewardByFlagFour
			/// and InitRewardByFlagFive pick it when RewardCallback is null.
			/// </summary>
			private static void RouteReward108(uint rewardId, uint rewardType)
			{
				UserSession.EEOMDOOGEEI(rewardId, rewardType, (SceneId)108, null, null);
			}

			/// <summary>
			/// Matches when JFBBIEFBAPH() is 2. NKCDDJNPBKJ is both the card key and the quantity,
			/// so a value of 7 looks up "7" and shows quantity 7, with unit level 1 and the
			/// HANKOPEHPFH wrapper as the default callback.
			/// </summary>
			internal void InitRewardByTypeTwoAlt(string name, ulong resourceKey, Sprite icon)
			{
				if (Coroutine.Owner.EventUserData.JFBBIEFBAPH() == 2)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Coroutine.Owner.EventUserData.NKCDDJNPBKJ.ToString());
					name = (string.IsNullOrEmpty(card.Nickname) ? card.GPOIFOICIMI() : string.Format(SUB_CARD_NAME_FORMAT, card.Nickname, card.ENBFBEOLFGF()));
					RewardItem rewardView = RewardView;
					Sprite sprite = icon;
					uint icon_id = Coroutine.Owner.EventUserData.HGDEOMPINCG();
					int reward_type = Coroutine.Owner.EventUserData.JNCHHMLGOCH();
					uint quantity = Coroutine.Owner.EventUserData.NKCDDJNPBKJ;
					int unitLevel = 1;
					if (RewardCallback == null)
					{
						RewardCallback = HANKOPEHPFH;
					}
					rewardView.Init(sprite, (int)icon_id, (BuildConfig.ItemCategory)reward_type, quantity, (uint)unitLevel, RewardCallback, 1);
				}
				else
				{
					// The fallback reads the icon id from KJOPFILHPKH() and the category from
					// EIFJDMLCFHD(), and keeps NKCDDJNPBKJ as the quantity.
					RewardView.Init(icon, (int)Coroutine.Owner.EventUserData.KJOPFILHPKH(), (BuildConfig.ItemCategory)Coroutine.Owner.EventUserData.EIFJDMLCFHD(), Coroutine.Owner.EventUserData.NKCDDJNPBKJ);
				}
				Coroutine.Owner.m_ResourceKeyList.Add(resourceKey);
			}
		}
	}
}
