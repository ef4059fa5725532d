/*
 * Turns an event story's voice-download response into a pending story launch. It reads the story
 * name, first-clear rewards and preload data, collects the parameters the story scene receives,
 * then starts a fade-out with the state's preload step as its callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class MenuEventStory : BaseMenu
{
	private sealed partial class EventActionHandler
	{
		/// <summary>
		/// Selects the entry in Owner.m_EventData whose StoryId is passed to the scene.
		/// </summary>
		internal int EventIndex;
		internal MenuEventStory Owner;

		internal void OnVoiceDownloadLoaded(object response)
		{
			MenuEventStory.EventActionHandler.EventStoryState state = new MenuEventStory.EventActionHandler.EventStoryState();
			state.Parent = this;
			DataReader reader = new DataReader(response);
			string storyName = reader.GetValue<string>("scriptName");
			List<RewardPresentEntry> firstRewards = reader.GetObjectList<RewardPresentEntry>("rewardDataList", null);
			state.Preload = new ScreenData(reader.GetValue<object>("voiceDownloadData"));
			state.SceneParams = new Dictionary<string, object>();
			state.SceneParams.Add("story_name", storyName);
			state.SceneParams.Add("type", StoryScene.StoryCategory.EVENT);
			state.SceneParams.Add("back_menu", SceneId.MenuEventStorySelect);
			state.SceneParams.Add("first_rewards", firstRewards);
			state.SceneParams.Add("story_id", Owner.m_EventData[EventIndex].StoryId);
			state.SceneParams.Add("id", Owner.m_EventID);
			// Groups the event ID, event type and back-page flag under "back_data" for the scene's
			// return path.
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["mst_event_id"] = Owner.m_EventID;
			dictionary["event_type"] = Owner.m_EventType;
			dictionary["back_eventpage"] = Owner.m_IsBackEventPage;
			state.SceneParams["back_data"] = dictionary;
			ScreenManager.FadeOut(new Action(state.RunPreloadForStoryEvent));
		}
	}
}
