/*
 * Fills a dropdown with the names of the .txt files in a scenario folder. When the button is
 * clicked, it fades the screen out and then loads the story scene for the selected name with debug
 * settings.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// AVGテスト用
/// </summary>
public class Debug_AdvCheck : MonoBehaviour
{
    [SerializeField]
    Dropdown m_DropDown;
    [SerializeField]
    Button m_Button;

    /// <summary>
    /// シナリオ一覧の読み込み
    /// </summary>
    private void Start()
    {
        List<string> files = new List<string>();
        string dir = NumberFormatter.CPCAOICKGIA() + "scenario";
        foreach (string file in Directory.GetFiles(dir))
        {
            // The comparison is exact and case-sensitive, so files ending in ".TXT" are skipped.
            if (Path.GetExtension(file) == ".txt")
            {
                files.Add(file);
            }
        }

        int maxLength = 0;
        m_DropDown.ClearOptions();
        foreach (string file in files)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            m_DropDown.options.Add(new Dropdown.OptionData(name));
            if (maxLength < name.Length)
            {
                maxLength = name.Length;
            }
        }

        RectTransform rect = m_DropDown.GetComponent<RectTransform>();
        // Width grows 40 units per character of the longest name (a 10-character name gives 400),
        // and the height is kept.
        rect.sizeDelta = new Vector2(maxLength * 40f, rect.sizeDelta.y);
        // Refreshes the caption after options were edited directly on the list.
        m_DropDown.RefreshShownValue();
        m_Button.onClick.AddListener(OnClick);
    }

    /// <summary>
    /// ストーリー再生
    /// </summary>
    private void OnClick()
    {
        // PlayStory runs only as the fade-out callback.
        ScreenManager.FadeOut(PlayStory);
    }

    /// <summary>
    /// ストーリー再生
    /// </summary>
    private void PlayStory()
    {
        Dictionary<string, object> hash = new Dictionary<string, object>();
        // The caption holds the selected file name without its extension.
        hash.Add("story_name", m_DropDown.captionText.text);
        hash.Add("type", StoryScene.StoryCategory.DEBUG);
        hash.Add("back_menu", SceneId.Boot);

        // The same dictionary is set on StoryScene and also passed to the scene loader.
        StoryScene.Hash = hash;

        UnitySceneManager.LoadScene(AppState.Story, hash, false);
    }
}
