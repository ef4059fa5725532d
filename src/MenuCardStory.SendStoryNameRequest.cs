/*
 * Prepares a card story scene launch by stopping background music at once and collecting the
 * story's name, first rewards, category, id and return menu as scene parameters. It then passes
 * the context to a voice availability check, with OnStoryLoaded as the callback.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class MenuCardStory : BaseMenu
{
	private sealed partial class CardStoryRequests
	{
		internal void SendStoryNameRequest()
		{
			RequestContext requestContext = new RequestContext();
			requestContext.Owner = this;
			SoundManager.StopBGM(immediate: true);
			requestContext.SceneParams = new Dictionary<string, object>();
			requestContext.SceneParams.Add("story_name", TextLookup.GetValue<string>("scriptName"));
			requestContext.SceneParams.Add("back_menu", SceneId.MenuCardStorySelect);
			requestContext.SceneParams.Add("first_rewards", TextLookup.GetObjectList<RewardPresentEntry>("rewardDataList"));
			requestContext.SceneParams.Add("type", StoryScene.StoryCategory.CARD);
			requestContext.SceneParams.Add("story_id", Menu.m_Data.IJPNDJHMKIM);
			// Carries selection state back to the card story select menu. A key is added only when
			// a card param exists or the card id is nonzero, so this dictionary can be empty.
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			if (Menu.m_CardParam != null)
			{
				dictionary.Add("selected_card_param", Menu.m_CardParam);
			}
			if (Menu.m_SelectCardID != 0)
			{
				dictionary.Add("selected_card_id", Menu.m_SelectCardID);
			}
			requestContext.SceneParams.Add("back_data", dictionary);
			requestContext.Loader = new ScreenData(TextLookup.GetValue<object>("voiceDownloadData"));
			// Loader is set on the line above because it is passed into this check.
			VoiceDataManager.CheckVoiceAvailable(requestContext.Loader, requestContext.OnStoryLoaded);
		}
	}
}
