/*
 * Shows a banner for one event story and reports taps on it. A setup call stores the story, the
 * banner sprite and a tap callback, and a later click passes this item back to that callback, so
 * the handler can read Story from it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// イベントストーリーの上部バナー専用アイテム
/// </summary>
public class EventStoryBannerItem : MonoBehaviour
{
    [SerializeField, Header("--バナー画像")] private Image m_BannerImage;
    /// <summary>
    /// Null until a setup method runs, so clicks before setup do nothing.
    /// </summary>
    private Action<EventStoryBannerItem> onTapped;
    
    /// <summary>
    /// Setterでイベントストーリのデータを渡す
    /// </summary>
    public EventInfo Story { get; private set; }

    public EventInfo GetStory() {
        return Story;
    }
    
    /// <summary>
    /// Populate, ApplyStory, Assign, Init and Refresh all make the same three assignments, and each
    /// call replaces what an earlier one stored.
    /// </summary>
    public void Populate(EventInfo _eventStory, Sprite _bannerSprite, Action<EventStoryBannerItem> _onTapped) {
        Story = _eventStory;
        onTapped = _onTapped;
        // m_BannerImage must be set in the Inspector for this assignment to work.
        m_BannerImage.sprite = _bannerSprite;
    }
    
    public void ApplyStory(EventInfo _eventStory, Sprite _bannerSprite, Action<EventStoryBannerItem> _onTapped) {
        Story = _eventStory;
        onTapped = _onTapped;
        m_BannerImage.sprite = _bannerSprite;
    }
    
    public void Assign(EventInfo _eventStory, Sprite _bannerSprite, Action<EventStoryBannerItem> _onTapped) {
        Story = _eventStory;
        onTapped = _onTapped;
        m_BannerImage.sprite = _bannerSprite;
    }
    
    public void Init(EventInfo _eventStory, Sprite _bannerSprite, Action<EventStoryBannerItem> _onTapped) {
        Story = _eventStory;
        onTapped = _onTapped;
        m_BannerImage.sprite = _bannerSprite;
    }

    public void Refresh(EventInfo _eventStory, Sprite _bannerSprite, Action<EventStoryBannerItem> _onTapped) {
        Story = _eventStory;
        onTapped = _onTapped;
        m_BannerImage.sprite = _bannerSprite;
    }

    /// <summary>
    /// Passes the item itself, so one handler shared by many banners can tell which was tapped.
    /// </summary>
    public void OnClick() {
        onTapped?.Invoke(this);
    }

    /// <summary>
    /// Behaves the same as OnClick.
    /// </summary>
    public void NotifySelected() {
        onTapped?.Invoke(this);
    }
}
