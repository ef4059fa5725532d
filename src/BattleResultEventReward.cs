/*
 * Shows a battle's event rewards one popup at a time and loads each reward's icon and text. Init
 * stores the rewards and starts one icon-loading coroutine per reward on the manager. Disp opens
 * the first reward, and the action handed to each Open shows the next, invoking the callback after
 * the last. Hide deactivates this object and releases every icon id collected during loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleResultEventReward : MonoBehaviour
{
    [SerializeField]
    private PopupEventRewardOpen m_Popup;
    private const string ItemCountTextFormat = "[{0}]{1}";
    private const int CardPresentType = 3;

    private List<RewardData> _EventReward;
    private List<ulong> userRewardIconIdList;
    private Action m_Callback;
    private BattleResultManager m_manager;

    public void Init(List<RewardData> __event_reward, BattleResultManager __manager, Action callback = null)
    {
        userRewardIconIdList = new List<ulong>();
        _EventReward = __event_reward;
        m_Callback = callback;
        m_manager = __manager;
        this.m_Popup.gameObject.SetActive (false);
        Init_LoadMissionIconImage();
    }

    public void Disp(){
        this.dispInfo_AfterReceivedReward(0);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
        // Releases every id loaded so far; loads that finish after Hide still add ids that are
        // never released.
        for (int i = 0; i < userRewardIconIdList.Count; i++)
            SpriteLoader.ReleaseAsset(userRewardIconIdList[i]);
    }

    /// <summary>
    /// With an empty list this invokes the callback at once; otherwise index i advances only when
    /// the popup runs its action.
    /// </summary>
    private void dispInfo_AfterReceivedReward(int i)
    {
        if(i < (_EventReward.Count)){
            this.m_Popup.Open(_EventReward [i], new Action (
                () => {
                    this.dispInfo_AfterReceivedReward(i+1);
                }
            ));
        }else{
            if(m_Callback!= null)
                m_Callback.Invoke ();
        }
    }

    private IEnumerator LoadRewardIconImage(RewardPresentEntry pRewardPresentEntry, Action callback)
    {
        yield return UserSession.LoadItemsByCount((BuildConfig.ItemCategory)pRewardPresentEntry.PresentType, pRewardPresentEntry.PresentValue, (itemText, iconId, icon) => {
            // Kept so Hide can release the asset later.
            userRewardIconIdList.Add (iconId);
            //アイコン作成
            pRewardPresentEntry.Image = icon;
            // Cards replace the loaded text: the card name alone, or "[nickname]name" when a
            // nickname is set.
            if (pRewardPresentEntry.PresentType == CardPresentType)
            {
                CardMaster _card = MasterTable<CardMaster>.Lookup(pRewardPresentEntry.PresentValue.ToString());
                itemText = string.IsNullOrEmpty(_card.Nickname) ?
                    _card.CardName :
                    string.Format(ItemCountTextFormat, _card.Nickname, _card.CardName);
            }
            pRewardPresentEntry.Text = itemText;
        });

        if(callback != null)
            callback.Invoke ();
    }

    private void Init_LoadMissionIconImage(){
        for(int i = 0; i<_EventReward.Count;i++)
            m_manager.StartCoroutine(LoadRewardIconImage(_EventReward [i].Reward, null));
    }
}
