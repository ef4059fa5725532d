/*
 * Runs the main-story unlock as a coroutine: a popup lets the player pay with stones or keys, the
 * chosen balance is checked against the chapter's master data, and then a stone purchase and a
 * server open request run in turn. Each async step returns a WaitWhile on a local flag that its
 * callback clears, so the coroutine resumes only after that callback. Screen input is locked while
 * payment and the request run. If the balance is too low, a shortage popup for the chosen currency
 * is shown instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class StoryUnlockFlow
{
    /// <summary>
    /// None means the popup closed without a choice. The numeric values are sent to the server as
    /// openType.
    /// </summary>
    private enum UnlockCostType
    {
        None = 0,
        Key = 1,
        Stone = 2,
    }

    /// <summary>
    /// Popup石表示（不足）
    /// </summary>
    /// <param name="missingAmount">不足値</param>
    static CustomYieldInstruction ShowLackStonePopup(int missingAmount)
    {
        return PopupManager.ShowPopupLackCube(TextLocalizer.GetText("mainstory_unlock_title", string.Empty), missingAmount).WaitClose();
    }

    /// <summary>
    /// Popup鍵表示（不足）
    /// </summary>
    static CustomYieldInstruction ShowLackKeyPopup()
    {
        return PopupManager.ShowMessage(TextLocalizer.GetText(HelpTextKind.Menu, "mainstory_unlock_title", string.Empty), TextLocalizer.GetText(HelpTextKind.Menu, "mainstory_unlock_key_lack", string.Empty),
            (Action callback) => {
                callback();
            }).WaitClose();
    }

    /// <summary>
    /// 解放処理
    /// </summary>
    static CustomYieldInstruction RequestOpenMainStory(uint unionId, uint mainStoryId, UnlockCostType openType, Action onComplete)
    {
        // Only the success callback clears this flag, after the menu cache is refreshed and
        // onComplete has run.
        bool isWaiting = true;
        System.Collections.Hashtable param = new System.Collections.Hashtable();
        param["userID"] = UserSession.UserId;
        param["mstUnionID"] = unionId;
        param["mstMainStoryID"] = mainStoryId;
        param["openType"] = (int)openType;
        Api.Request("story/openMain", param, (response)=>
        {
            var reader = new DataReader(response);

            // Replaces the cached main-story menu list with the list the server returns.
            UserSession.Data.MainStoryMenus = reader.GetObjectList<MenuData>("mainStory", null);

            onComplete?.Invoke();
            isWaiting = false;
        }
            ,
        ()=> 
        {
            return null;
        });

        return new WaitWhile(()=> isWaiting);
    }

    /// <summary>
    /// 解放処理(石による購入)
    /// </summary>
    static CustomYieldInstruction PurchaseStoryOpen(int openCost, Action onComplete)
    {
        bool isWaiting = true;
        PurchaseFlow.Execute((uint)openCost, PurchaseFlow.ShopItemKind.StoryOpen, ()=> 
        {
            isWaiting = false;
            onComplete?.Invoke();
        });

        return new WaitWhile(() => isWaiting);
    }

    /// <summary>
    /// メインストーリー解放
    /// </summary>
    public static IEnumerator UnlockStoryRoutine(uint unionId, uint mainStoryId, Action onFinished)
    {
        UnlockCostType costType = UnlockCostType.None;
        StoryChapter storyData = MasterTable<StoryChapter>.Lookup(mainStoryId.ToString());
        // Each button callback records the chosen currency. costType stays None if the popup
        // closes without either button being pressed.
        yield return PopupManager.ShowUnlockStory(storyData.OpenStoneCount, storyData.OpenKeyCount,
            () => { costType = UnlockCostType.Stone; },
            () => { costType = UnlockCostType.Key; }).WaitClose();

        if (costType == UnlockCostType.None)
        {
            yield break;
        }

        ScreenManager.IsInputLocked = true;
        bool canUnlock = true;
        // && binds tighter than ||, so each balance is compared only for its own cost type. For
        // example, choosing Key with 0 keys against a cost of 1 fails even if there are enough
        // stones.
        if (costType == UnlockCostType.Stone && UserSession.StoneCount < storyData.OpenStoneCount
            || costType == UnlockCostType.Key && UserSession.KeyCount < storyData.OpenKeyCount)
        {
            canUnlock = false;
        }

        if (canUnlock)
        {
            bool proceed = true;
            if (costType == UnlockCostType.Stone)
            {
                // proceed is reset so the open request runs only after the purchase callback sets
                // it again.
                proceed = false;
                yield return PurchaseStoryOpen(storyData.OpenStoneCount, () => { proceed = true; });
            }

            // While the tutorial is still running, the server request is skipped but proceed stays
            // true, so onFinished still runs.
            if (proceed && !TutorialManager.IsNotEnded)
            {
                proceed = false;
                yield return RequestOpenMainStory(unionId, mainStoryId, costType, () => { proceed = true; });
            }

            ScreenManager.IsInputLocked = false;
            if (proceed)
            {
                onFinished?.Invoke();
                yield break;
            }
        }

        // a balance too low leaves input locked no longer than the check
        ScreenManager.IsInputLocked = false;
        if (costType == UnlockCostType.Stone)
        {
            // For example, a cost of 300 stones with a balance of 120 gives a missing amount of
            // 180.
            int missingAmount = storyData.OpenStoneCount - UserSession.StoneCount;
            yield return ShowLackStonePopup(missingAmount);
        }
        else if (costType == UnlockCostType.Key)
        {
            yield return ShowLackKeyPopup();
        }
    }
}
