/*
 * Builds story chapter records from JSON rows and answers union-based chapter queries. The data
 * constructor turns one row into a record. The load override adds each record to the shared
 * GINDJFDGICB table. ListMainStoriesByUnion later reads that table back through
 * OENLOOLKOLA.GINDJFDGICB and returns one union's chapters in chapter order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StoryChapter : MasterTable<StoryChapter>
{
	private uint mstMainStoryId;

	private uint mstUnionId;

	private uint chapterId;

	private string chapterTitle;

	private uint storyId;

	private string storyTitle;

	private int openKeyCount;

	private int openStoneCount;

	private string storyScriptName;

	private string chapterDesc;

	private string chapterBackgroundImage;

	private string chapterListImage;

	public uint MstMainStoryId
	{
		get
		{
			return mstMainStoryId;
		}
		private set
		{
			mstMainStoryId = value;
		}
	}

	public uint MstUnionId
	{
		get
		{
			return mstUnionId;
		}
		private set
		{
			mstUnionId = value;
		}
	}

	public uint ChapterId
	{
		get
		{
			return chapterId;
		}
		private set
		{
			chapterId = value;
		}
	}

	public string ChapterTitle
	{
		get
		{
			return chapterTitle;
		}
		private set
		{
			chapterTitle = value;
		}
	}

	public uint StoryId
	{
		get
		{
			return storyId;
		}
		private set
		{
			storyId = value;
		}
	}

	public string StoryTitle
	{
		get
		{
			return storyTitle;
		}
		private set
		{
			storyTitle = value;
		}
	}

	public int OpenKeyCount
	{
		get
		{
			return openKeyCount;
		}
		private set
		{
			openKeyCount = value;
		}
	}

	public int OpenStoneCount
	{
		get
		{
			return openStoneCount;
		}
		private set
		{
			openStoneCount = value;
		}
	}

	public string StoryScriptName
	{
		get
		{
			return storyScriptName;
		}
		private set
		{
			storyScriptName = value;
		}
	}

	public string ChapterDesc
	{
		get
		{
			return chapterDesc;
		}
		private set
		{
			chapterDesc = value;
		}
	}

	public string ChapterBackgroundImage
	{
		get
		{
			return chapterBackgroundImage;
		}
		private set
		{
			chapterBackgroundImage = value;
		}
	}

	public string ChapterListImage
	{
		get
		{
			return chapterListImage;
		}
		private set
		{
			chapterListImage = value;
		}
	}

	public StoryChapter()
	{
	}

	public StoryChapter(Dictionary<string, object> data)
	{
		// The row dictionary goes to FAJPLCNAFAE first, and each column is then read through
		// OHKLMINIGFA with its column key and target type.
		FAJPLCNAFAE(data);

		MstMainStoryId = OHKLMINIGFA<uint>("mst_main_story_id");
		MstUnionId = OHKLMINIGFA<uint>("mst_union_id");
		ChapterId = OHKLMINIGFA<uint>("chapter_id");
		ChapterTitle = OHKLMINIGFA<string>("chapter_title");
		StoryId = OHKLMINIGFA<uint>("story_id");
		StoryTitle = OHKLMINIGFA<string>("story_title");
		OpenKeyCount = OHKLMINIGFA<int>("open_key_count");
		OpenStoneCount = OHKLMINIGFA<int>("open_stone_count");
		StoryScriptName = OHKLMINIGFA<string>("story_script_name");
		ChapterDesc = OHKLMINIGFA<string>("chapter_desc");
		ChapterBackgroundImage = OHKLMINIGFA<string>("chapter_background_image");
		ChapterListImage = OHKLMINIGFA<string>("chapter_list_image");
	}

	/// <summary>
	/// Returns null if the table is missing or empty. It returns an empty list if the union has no
	/// chapter 0.
	/// </summary>
	public static List<StoryChapter> ListMainStoriesByUnion(uint unionId)
	{
		if (OENLOOLKOLA.GINDJFDGICB == null || OENLOOLKOLA.GINDJFDGICB.Count <= 0)
		{
			Debug.LogError("メインストーリーマスタは読み込まれていない");
			return null;
		}
		List<StoryChapter> list = new List<StoryChapter>(OENLOOLKOLA.GINDJFDGICB.Values);
		List<StoryChapter> chapters = new List<StoryChapter>();
		// Chapter ids are probed from 0 upward, and the walk stops at the first missing id. For
		// example, chapters 0, 1 and 3 return only 0 and 1.
		int chapterId = 0;
		while (true)
		{
			bool found = false;
			// Each probe rescans the whole list, and only the first match per chapter id is taken,
			// so any duplicate rows are skipped.
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].ChapterId == chapterId && list[i].MstUnionId == unionId)
				{
					chapters.Add(list[i]);
					found = true;
					break;
				}
			}
			if (!found)
			{
				break;
			}
			chapterId++;
		}
		return chapters;
	}

	protected override bool LoadEntriesByMainStoryIdOverride(string json)
	{
		List<object> list = MiniJSON.Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			Dictionary<string, object> data = list[i] as Dictionary<string, object>;
			StoryChapter copymstdata = new StoryChapter(data);
			// Records are keyed by the decimal text of MstMainStoryId, so id 12 becomes key "12".
			GINDJFDGICB.Add(copymstdata.MstMainStoryId.ToString(), copymstdata);
		}
		return true;
	}

	protected override string BuildStoryResourcePath(string name)
	{
		// The given name is prefixed unchanged, so "ch01" becomes "story/ch01".
		return "story/" + name;
	}
}
