/*
 * Fills one event-story list row from a story record. Init sets the button index, subtitle, title
 * and background sprite, and shows a blinking marker only when the story is new.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuEventStoryItem : MonoBehaviour
{
    [SerializeField]
    [Header("--話数")]
    private Text m_Num;

    [SerializeField]
    [Header("--タイトル")]
    private Text m_Title;

    [SerializeField]
    [Header("--背景")]
    private Image m_BG;

    [SerializeField]
    [Header("--ボタン")]
    private MenuButtonContents m_Button;

    [SerializeField]
    [Header("--ボタン")]
    private UtilObjectMove m_NewObj;

    public void Init(int _index, EventStoryRecord _data, Sprite _sprite)
    {
        m_Button.buttonNum = _index;
        m_Num.text = _data.StorySubTitle;
        m_Title.text = _data.StoryTitle;
        m_BG.sprite = _sprite;
        m_NewObj.gameObject.SetActive(_data.IsNew);
        // Rows that are not new hide the marker and never start the blink.
        if (_data.IsNew)
        {
            m_NewObj.Blink(0.5f, null);
        }
    }
}
