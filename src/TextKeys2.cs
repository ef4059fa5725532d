/*
 * Turns game enum and integer values into localization keys, short codes and display labels, and
 * runs the battle-resume and battle-scene hand-off. ShowResumeBattlePopup shows a popup whose
 * confirm handler, held by BattleRetryContext, closes it and calls RequestBattleComeback. That
 * method picks an endpoint from the battle mode and sends the user id, and ApiCallbackContext then
 * passes the response to the caller's onResult together with the request kind.
 * FadeToBattleDataWithParam stores a response under a mode-specific key and loads the battle scene
 * through SceneLoadContext once the fade-out finishes. Every weekday helper delegates to
 * GetMenuWeekdayText.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TextKeys2
{
	/// <summary>
	/// Returns a key, not localized text; NotFollowAndFollower and any value not listed both give
	/// an empty string.
	/// </summary>
	public static string GetFollowLabelKey(BuildConfig.FollowState followState)
	{
		switch (followState)
		{
		case BuildConfig.FollowState.NotFollowAndFollower:
			return string.Empty;
		case BuildConfig.FollowState.Follow:
			return "com_display_follow";
		case BuildConfig.FollowState.Follower:
			return "com_display_followers";
		case BuildConfig.FollowState.MutalFollow:
			return "com_display_friend";
		}
		return string.Empty;
	}

	/// <summary>
	/// The parts are joined without zero-padding, so month 3 and day 7 give "3月7日", not "03月07日".
	/// </summary>
	public static string FormatJapaneseDate(DateTime date)
	{
		return string.Concat(new object[]
		{
			date.Year,
			"年",
			date.Month,
			"月",
			date.Day,
			"日"
		});
	}

	public static string GetWeekdayTitle(DayOfWeek dayOfWeek)
	{
		return TextKeys2.GetMenuWeekdayText(dayOfWeek);
	}

	/// <summary>
	/// Looks up the quest mission by the requirement id's string form; if no row is found the
	/// result stays empty, otherwise both placeholders in its detail text are replaced with the
	/// mission's parameter names.
	/// </summary>
	public static string BuildParamMessage(AreaMission mission)
	{
		string result = string.Empty;
		QuestMission questMission = MasterTable<QuestMission>.Lookup(mission.MissionRequirementId.ToString());
		if (questMission != null)
		{
			result = questMission.Detail.Replace("「param1」", mission.Param1Name);
			result = result.Replace("「param2」", mission.Param2Name);
		}
		return result;
	}

	/// <summary>
	/// Rarities 1 to 5 map to n, s, r, sr, ur; any other value returns an empty string, unlike
	/// GetRarityLabel, which falls back to "B".
	/// </summary>
	public static string GetRarityCode(int rarity)
	{
		string result = string.Empty;
		if (rarity != 1)
		{
			if (rarity != 2)
			{
				if (rarity != 3)
				{
					if (rarity != 4)
					{
						if (rarity == 5)
						{
							result = "ur";
						}
					}
					else
					{
						result = "sr";
					}
				}
				else
				{
					result = "r";
				}
			}
			else
			{
				result = "s";
			}
		}
		else
		{
			result = "n";
		}
		return result;
	}

	public static string GetTierName(int medalRank)
	{
		string result = string.Empty;
		// The cast is unchecked, so an integer that matches none of the four listed ranks returns
		// an empty string.
		BuildConfig.MedalRank rank = (BuildConfig.MedalRank)medalRank;
		switch (rank)
		{
		case BuildConfig.MedalRank.BRONZE:
			result = "bronze";
			break;
		case BuildConfig.MedalRank.SILVER:
			result = "silver";
			break;
		case BuildConfig.MedalRank.GOLD:
			result = "gold";
			break;
		case BuildConfig.MedalRank.GOLDSP:
			result = "goldsp";
			break;
		}
		return result;
	}

	public static string GetColorName(int colorType)
	{
		string result = string.Empty;
		// GRAY deliberately maps to "white"; any unlisted value logs a warning and returns an
		// empty string.
		BuildConfig.ColorType color = (BuildConfig.ColorType)colorType;
		switch (color)
		{
			case BuildConfig.ColorType.GRAY:
				result = "white";
				break;
			case BuildConfig.ColorType.RED:
				result = "red";
				break;
			case BuildConfig.ColorType.BLUE:
				result = "blue";
				break;
			case BuildConfig.ColorType.GREEN:
				result = "green";
				break;
			default:
				UnityEngine.Debug.LogWarning("NO Element");
				break;
		}
		return result;
	}

	public static string GetDisplayFollowLabel(int followState)
	{
		string format = "com_display_{0}";
		string followKey = "follow";
		// Any value other than 2 or 3, including 1, keeps the "follow" default, so this never
		// returns an empty key the way GetFollowLabelKey can.
		switch (followState)
		{
		case 1:
			followKey = "follow";
			break;
		case 2:
			followKey = "followers";
			break;
		case 3:
			followKey = "friend";
			break;
		}
		return string.Format(format, followKey);
	}

	public static string GetWeekdayCaption(DayOfWeek dayOfWeek)
	{
		return TextKeys2.GetMenuWeekdayText(dayOfWeek);
	}

	public static string GetWeekdayHeading(DayOfWeek dayOfWeek)
	{
		return TextKeys2.GetMenuWeekdayText(dayOfWeek);
	}

	/// <summary>
	/// requestKind is read as a BattleMode; Normal, PvP and Coop each choose the dictionary key
	/// under which the battle scene will find the response.
	/// </summary>
	public static void FadeToBattleDataWithParam(uint requestKind, System.Object response)
	{
		TextKeys2.SceneLoadContext sceneLoadContext = new TextKeys2.SceneLoadContext();
		string key = string.Empty;
		BuildConfig.BattleMode battleMode = (BuildConfig.BattleMode)((int)requestKind);
		if (battleMode != BuildConfig.BattleMode.Normal)
		{
			if (battleMode != BuildConfig.BattleMode.PvP)
			{
				if (battleMode == BuildConfig.BattleMode.Coop)
				{
					key = "coopBattleData";
				}
			}
			else
			{
				key = "pvpBattleData";
			}
		}
		else
		{
			key = "battleData";
		}
		// A fresh dictionary is made for each call, so each scene load carries only this one
		// entry.
		sceneLoadContext.SceneParams = new System.Collections.Generic.Dictionary<string, object>();
		sceneLoadContext.SceneParams.Add(key, response);
		// The scene load is passed as a callback, so it runs only after the fade-out completes.
		ScreenManager.FadeOut(new Action(sceneLoadContext.LoadBattleScene03));
	}

	public static string GetWeekdayCaptionText(DayOfWeek dayOfWeek)
	{
		return TextKeys2.GetMenuWeekdayText(dayOfWeek);
	}

	/// <summary>
	/// The popup's confirm handler receives a close action; the retry context keeps the three
	/// arguments so they can be forwarded when the player confirms.
	/// </summary>
	public static void ShowResumeBattlePopup(uint requestKind, Action<uint, object> onResult, Func<IEnumerator> onRetry)
	{
		TextKeys2.BattleRetryContext retryContext = new TextKeys2.BattleRetryContext();
		retryContext.RequestKind = requestKind;
		retryContext.OnResult = onResult;
		retryContext.OnRetry = onRetry;
		PopupManager.ShowMessage(TextLocalizer.GetText(HelpTextKind.Menu, TextKeys.BattleResumeTitle, "- バトル再開"), TextLocalizer.GetText(HelpTextKind.Menu, TextKeys.BattleResumeMessage, "- バトルの中断データがあります。\nバトルを再開します。"), new Action<Action>(retryContext.RetryComebackRequest02), null);
	}

	/// <summary>
	/// The endpoint path follows the same Normal, PvP and Coop split as FadeToBattleDataWithParam,
	/// and the response goes back through ForwardResponse09 with the original request kind.
	/// </summary>
	private static void RequestBattleComeback(uint requestKind, Action<uint, object> onResult, Func<IEnumerator> onRetry)
	{
		TextKeys2.ApiCallbackContext callbackContext = new TextKeys2.ApiCallbackContext();
		callbackContext.OnResult = onResult;
		callbackContext.RequestKind = requestKind;
		string url = string.Empty;
		BuildConfig.BattleMode battleMode = (BuildConfig.BattleMode)((int)callbackContext.RequestKind);
		if (battleMode != BuildConfig.BattleMode.Normal)
		{
			if (battleMode != BuildConfig.BattleMode.PvP)
			{
				if (battleMode == BuildConfig.BattleMode.Coop)
				{
					url = "eventRaid/battleComeback";
				}
			}
			else
			{
				url = "pvp/battleComeback";
			}
		}
		else
		{
			url = "battle/battleComeback";
		}
		System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
		hashtable["userID"] = UserSession.UserId;
		Api.Request(url, hashtable, new Action<object>(callbackContext.ForwardResponse09), onRetry, true);
	}

	public static string GetWeekdayBadge(DayOfWeek dayOfWeek)
	{
		return TextKeys2.GetMenuWeekdayText(dayOfWeek);
	}

	/// <summary>
	/// A DayOfWeek value outside Sunday to Saturday leaves the key empty, and it is still passed to
	/// GetText with an empty fallback.
	/// </summary>
	public static string GetMenuWeekdayText(DayOfWeek dayOfWeek)
	{
		string result = string.Empty;
		switch (dayOfWeek)
		{
		case DayOfWeek.Sunday:
			result = "common_week_sunday";
			break;
		case DayOfWeek.Monday:
			result = "common_week_monday";
			break;
		case DayOfWeek.Tuesday:
			result = "common_week_tuesday";
			break;
		case DayOfWeek.Wednesday:
			result = "common_week_wednesday";
			break;
		case DayOfWeek.Thursday:
			result = "common_week_thursday";
			break;
		case DayOfWeek.Friday:
			result = "common_week_friday";
			break;
		case DayOfWeek.Saturday:
			result = "common_week_saturday";
			break;
		default:
			result = string.Empty;
			break;
		}
		return TextLocalizer.GetText(HelpTextKind.Menu, result, string.Empty);
	}

	public static string GetWeekdaySubtitle(DayOfWeek dayOfWeek)
	{
		return TextKeys2.GetMenuWeekdayText(dayOfWeek);
	}

	/// <summary>
	/// Uppercase display form of GetRarityCode's mapping; rarity 4 gives "SR", and values outside 1
	/// to 5 give "B".
	/// </summary>
	public static string GetRarityLabel(int rarity)
	{
		string result = string.Empty;
		switch (rarity)
		{
		case 1:
			result = "N";
			break;
		case 2:
			result = "S";
			break;
		case 3:
			result = "R";
			break;
		case 4:
			result = "SR";
			break;
		case 5:
			result = "UR";
			break;
		default:
			result = "B";
			break;
		}
		return result;
	}

	/// <summary>
	/// Holds the arguments of ShowResumeBattlePopup so that a single-argument popup callback can
	/// later call RequestBattleComeback with all three.
	/// </summary>
	private sealed class BattleRetryContext
	{
		internal uint RequestKind;

		internal Action<uint, object> OnResult;

		internal Func<IEnumerator> OnRetry;

		internal void RetryComebackRequest02(Action closePopup)
		{
			// The popup is closed before the comeback request is sent.
			closePopup();
			TextKeys2.RequestBattleComeback(this.RequestKind, this.OnResult, this.OnRetry);
		}
	}

	private sealed class ApiCallbackContext
	{
		internal Action<uint, object> OnResult;

		internal uint RequestKind;

		internal void ForwardResponse09(object response)
		{
			// A null OnResult makes the response be dropped without any error.
			if (this.OnResult != null)
			{
				this.OnResult(this.RequestKind, response);
			}
		}
	}

	/// <summary>
	/// Carries the scene parameters from FadeToBattleDataWithParam to the deferred scene load.
	/// </summary>
	private sealed class SceneLoadContext
	{
		internal System.Collections.Generic.Dictionary<string, object> SceneParams;

		internal void LoadBattleScene03()
		{
			UnitySceneManager.LoadScene(AppState.Battle, this.SceneParams, true);
		}
	}
}
