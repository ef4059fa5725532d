/*
 * Loads an item's name and sprite from the reward's type and value, then fills the text and reward
 * view and opens the popup with Close as its callback. isLoading covers the wait before the popup
 * is visible, so WaitClose spans both loading and display. The handler from the load is released
 * on destroy.
 */
using UnityEngine;
using UnityEngine.UI;


public class PopupRewardItem : PopupBase
{
    [Header("--報酬オブジェクト")]
    [SerializeField]
    private RewardItem m_Reward;

    [SerializeField]
    [Header("--本文")]
    private Text m_Text;

    private ulong m_EventHandler;
    /// <summary>
    /// True from Open until the load callback runs, while IsVisible is still false.
    /// </summary>
    private bool isLoading;

    private bool IsOpenOrLoading()
    {
        return this.IsVisible || this.isLoading;
    }

    public void Open(string title, string format_text, RewardPresentEntry data)
    {
        this.isLoading = true;
        BuildConfig.ItemCategory itemtype = (BuildConfig.ItemCategory)data.RewardType;
        ScreenManager.FNOHEOJKIOF = true;
        UserSession.LoadItemsByCount(itemtype, data.RewardValue, delegate(string name, ulong handler, Sprite sprite)
        {
            ScreenManager.FNOHEOJKIOF = false;
            // format_text receives the item name as {0} and the reward count as {1}.
            this.m_Text.text = string.Format(format_text, name, data.RewardCount);
            this.m_Reward.Init(sprite, data.RewardCount, itemtype, data.RewardValue);
            this.m_EventHandler = handler;
            this.isLoading = false;
            this.Open(title, new System.Action(this.Close));
        });
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Releases the handler stored by the load callback.
        SpriteLoader.ReleaseAsset(this.m_EventHandler);
    }

    public override CustomYieldInstruction WaitClose()
    {
        return new WaitWhile(() => this.IsOpenOrLoading());
    }
}
