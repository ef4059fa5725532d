/*
 * Runs the event part of a raid battle result as a small state machine kept in m_Step: first an
 * event point popup, then an event reward panel, then handing control back through the base
 * class's next-tap callback. Initialize reads the point and reward data from the raid response and
 * must run before UpdateResult. UpdateResult starts each stage, and OnTapAction moves past a stage
 * once the player taps. A stage whose data is null is skipped, so a result with neither goes
 * straight to the end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleResultEvent : BattleResultBase
{
    // ---------------------------------------
    [SerializeField]
    private BattleResultEventReward m_EventRewardPref;

    [SerializeField]
    [HeaderAttribute("ポイントポップアップ")]
    private GameObject m_PointPopup;

    [SerializeField]
    private Text m_PointText;

    [SerializeField]
    private Text m_BefPointText;

    [SerializeField]
    private Text m_AftPointText;
    // ---------------------------------------
    private EventState m_Step;
    private BattleResultEventReward m_EventReward;
    private EventPointData m_EventPoint;
    private BattleResultManager m_Manager;

    // ---------------------------------------
    public override void UpdateResult()
    {
        base.UpdateResult();

        // These are separate ifs, not else-ifs, so a stage with no data passes to the next stage
        // within the same call. With neither point nor reward data, one call reaches EndStart.
        if (m_Step == EventState.GetEventPointStart)
        {
            // The manager's tap button is hidden while a stage is shown and turned back on in
            // SetTapButtonActiveOn.
            if (m_Manager != null)
            {
                m_Manager.SetTapButtonTextActive(false);
                m_Manager.SetTapButtonActive(false);
            }

            if (m_EventPoint != null)
            {
                StartExpAnimation();
            }
            else
            {
                m_Step = EventState.GetEventRewardStart;
            }
        }

        if (m_Step == EventState.GetEventRewardStart)
        {
            if (m_EventReward != null)
            {
                GetEventReward();
            }
            else
            {
                m_Step = EventState.EndStart;
            }
        }

        if (m_Step == EventState.EndStart)
        {
            SetTapButtonActiveOn();
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="execRaidResult"></param>
    /// <param name="call"></param>
    public override void Initialize(RaidQuestResponse execRaidResult, Action call, BattleResultManager manager)
    {
        base.Initialize(execRaidResult, call, manager);
        m_Manager = manager;

        // The reward panel is built whenever the list is non-null, even when it is empty; only
        // null skips the reward stage.
        List<RewardData> info = execRaidResult.Event.eventRewards;
        m_EventPoint = execRaidResult.Event.eventPoint;
        m_Step = EventState.GetEventPointStart;

        // The popup stays hidden until StartExpAnimation shows it.
        m_PointPopup.SetActive(false);

        m_EventReward = null;
        if (info != null)
        {
            m_EventReward = Instantiate(m_EventRewardPref);
            UtilBattle.AttachObject(m_EventReward.gameObject, transform);
            // Closing the reward panel goes through OnTap, so it is handled by OnTapAction's
            // GetEventReward case.
            m_EventReward.Init(info, manager, () =>
            {
                OnTap();
            });
        }
    }

    public void HideEventPoint()
    {
        OnTap();
    }

    private void StartExpAnimation()
    {
        // Leaving GetEventPointStart keeps later UpdateResult calls from setting up the popup
        // again.
        m_Step = EventState.GetEventPoint;
        m_PointPopup.gameObject.SetActive(true);

        m_PointText.text = string.Format(TextLocalizer.GetText(TextKeys.EventRaidResetInfoAdd, string.Empty), NumberFormatter.Format(m_EventPoint.DeltaPoint));

        // An extra line with EventId and masterId is added only when masterId is non-empty.
        if (!string.IsNullOrEmpty(m_EventPoint.masterId))
        {
            m_PointText.text = m_PointText.text + "\n" + string.Format(TextLocalizer.GetText(TextKeys.DebugPointValue, string.Empty), NumberFormatter.Format(m_EventPoint.EventId), NumberFormatter.Format(m_EventPoint.masterId));
        }

        // One template serves both lines: Point fills the before text and totalPoint fills the
        // after text.
        var point = TextLocalizer.GetText(TextKeys.EventRaidResetInfoQuestCurrent, string.Empty);
        m_BefPointText.text = string.Format(point, NumberFormatter.Format(m_EventPoint.Point));
        m_AftPointText.text = string.Format(point, NumberFormatter.Format(m_EventPoint.totalPoint));
    }

    private void GetEventReward()
    {
        m_Step = EventState.GetEventReward;
        m_EventReward.Disp();
    }

    private void SetTapButtonActiveOn()
    {
        if (m_Manager != null)
        {
            m_Manager.SetTapButtonTextActive(true);
            m_Manager.SetTapButtonActive(true);
        }

        // m_NextTapCallback is declared in the base class.
        m_NextTapCallback.Invoke();
    }

    protected override void OnTapAction()
    {
        switch (m_Step)
        {
            // ポイント
            case EventState.GetEventPoint:
                // A tap on the point popup closes it, then shows the reward or, with no reward,
                // ends the sequence.
                m_PointPopup.gameObject.SetActive(false);

                if (m_EventReward != null)
                {
                    GetEventReward();
                }
                else
                {
                    m_Step = EventState.End;
                    SetTapButtonActiveOn();
                }
                break;

            // 報酬
            case EventState.GetEventReward:
                // m_Step stays at GetEventReward here; only the tap button and the callback move
                // things on.
                m_EventReward.Hide();

                SetTapButtonActiveOn();
                break;

            default:
                // Any other step, including a tap before a stage is shown, resets to EndStart and
                // hands control back.
                m_Step = EventState.EndStart;
                SetTapButtonActiveOn();
                break;
        }
    }

    private enum EventState
    {
        GetEventPointStart,
        GetEventPoint,
        GetEventRewardStart,
        GetEventReward,
        EndStart,
        End,
    }
}
