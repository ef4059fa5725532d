/*
 * A story list item that shows a still image and title, opens the story through a callback, and
 * enlarges or shrinks the still when tapped. Init fills the sprite and title and records the
 * small-state position, which both tween coroutines and Resrt rely on. m_IsAnim and m_IsBig gate
 * the tap handlers so only one tween runs at a time and each direction starts only from the
 * matching size. ScreenManager.isStory is set while a tween runs and cleared by AnimEnd or Resrt.
 * Init reads m_RootTransform, so Start must have run before it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ストーリーのステータス管理
/// </summary>
public class MenuStillStoryItem : MonoBehaviour
{
        /// <summary>
        /// スチルイメージ
        /// </summary>
        [SerializeField]
        [Header("--スチルイメージ")]
        private Image m_StillImage = null;

        /// <summary>
        /// タイトル
        /// </summary>
        [SerializeField]
        [Header("--タイトル")]
        private Text m_Title = null;

        /// <summary>
        /// キャンバス
        /// </summary>
        [SerializeField]
        [Header("--キャンバス")]
        private Canvas m_Canvas = null;

        /// <summary>
        /// 透過用のキャンバスグループ
        /// </summary>
        [SerializeField]
        [Header("--透過用のキャンバスグループ")]
        private CanvasGroup m_CanvasGroup = null;

        /// <summary>
        /// 絵本演出用のコールバック
        /// </summary>
        private Action<int> m_BookCallback = null;

        /// <summary>
        /// 大きくなる演出中か
        /// </summary>
        private bool m_IsBig = false;

        /// <summary>
        /// アニメーション中か
        /// </summary>
        private bool m_IsAnim = false;

        /// <summary>
        /// アイテムの番号
        /// </summary>
        private int m_ButtonNum = 0;

        /// <summary>
        /// 最大イメージサイズ
        /// </summary>
        private static readonly Vector2 MAX_IMAGE_SIZE = new Vector2(1334f, 1000f);

        /// <summary>
        /// 最小イメージサイズ
        /// </summary>
        private static readonly Vector2 MIN_IMAGE_SIZE = new Vector2(358, 202);

        /// <summary>
        /// ソートオーダーの数値
        /// </summary>
        private static readonly int SORTORDER = 105;

        /// <summary>
        /// スチル演出の速度
        /// </summary>
        private static readonly float STILL_MOVE_SPEED = 0.5f;

        /// <summary>
        /// 拡大時(縮小時)の間、Canvasを有効化する時間
        /// </summary>
        private static readonly float CANVAS_ACTIVE_TIME = 0.9f;

        /// <summary>
        /// ルートのTransform
        /// </summary>
        private RectTransform m_RootTransform = null;

        /// <summary>
        /// 最初のポジション
        /// </summary>
        private Vector3 m_FirstPosition = Vector3.zero;

        /// <summary>
        /// スタートで呼ばれます
        /// </summary>
        private void Start()
        {
                m_IsAnim = false;
                m_IsBig = false;
                // All size and position tweens act on the canvas's RectTransform, not on this
                // component's own transform.
                m_RootTransform = m_Canvas.GetComponent<RectTransform>();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="_num">ボタン番号</param>
        /// <param name="_data">セーブデータ</param>
        /// <param name="_sp">スプライト</param>
        /// <param name="_bookCallback">絵本演出用のコールバック</param>
        public void Init(int _num, StillData _data, Sprite _sp, Action<int> _bookCallback)
        {
                Show();
                m_ButtonNum = _num;
                m_BookCallback = _bookCallback;
                m_StillImage.sprite = _sp;
                m_Title.text = _data.Title;
                // Captured after Show has reset the item, so this is the small-state position that
                // both tweens and Resrt return to.
                m_FirstPosition = m_RootTransform.position;
        }

        /// <summary>
        /// リセット
        /// </summary>
        public void Resrt()
        {
                // Puts the item back in its small, opaque, unsorted state, restoring sizeDelta and
                // position when the still was enlarged or animating.
                if (m_IsBig || m_IsAnim)
                {
                        m_RootTransform.sizeDelta = MIN_IMAGE_SIZE;
                        m_RootTransform.position = m_FirstPosition;
                }
                // Deactivating the GameObject in Hide stops running coroutines, so AnimEnd never
                // runs; isStory has to be cleared here instead.
                if (m_IsAnim)
                {
                        m_IsAnim = false;
                        ScreenManager.isStory = false;
                }
                m_IsBig = false;
                m_CanvasGroup.alpha = 1f;
                // The sprite is cleared here, and Init assigns the new one only after Show has
                // run.
                m_StillImage.sprite = null;
                m_Canvas.overrideSorting = false;
        }

        /// <summary>
        /// 表示
        /// </summary>
        public void Show()
        {
                gameObject.SetActive(true);

                Resrt();
        }

        /// <summary>
        /// 非表示
        /// </summary>
        public void Hide()
        {
                gameObject.SetActive(false);

                Resrt();
        }

        /// <summary>
        /// ボタン押した時
        /// </summary>
        public void OnClickbook()
        {
                SoundManager.PlaySE(SoundManager.SEIndex.ION_DECIDE);
                // Passes this item's number so the owner can tell which story was chosen.
                m_BookCallback(m_ButtonNum);
        }

        /// <summary>
        /// スチルを拡大する
        /// </summary>
        public void OnClickGlass()
        {
                if (m_IsAnim || m_IsBig)
                {
                        return;
                }

                SoundManager.PlaySE(SoundManager.SEIndex.ION_DECIDE);
                // The flag is set before the coroutine starts, so further taps return at the guard
                // until AnimEnd clears it.
                m_IsAnim = true;
                this.StartCoroutine(ScaleUpStill(AnimEnd));
        }

        /// <summary>
        /// スチルを縮小する
        /// </summary>
        public void OnClickStill()
        {
                if (m_IsAnim || !m_IsBig)
                {
                        return;
                }

                SoundManager.PlaySE(SoundManager.SEIndex.ION_DECIDE);
                m_IsAnim = true;
                this.StartCoroutine(ScaleDownStill(AnimEnd));
        }

        /// <summary>
        /// アニメーション終了
        /// </summary>
        private void AnimEnd()
        {
                m_IsAnim = false;
                // Flipping rather than assigning lets one callback finish both tweens: false
                // becomes true after enlarging, and true becomes false after shrinking.
                m_IsBig = !m_IsBig;
                ScreenManager.isStory = false;
        }

        /// <summary>
        /// スチルを拡大する
        /// </summary>
        /// <param name="_end">アニメーションの終了時に呼ばれるコールバック</param>
        /// <returns>処理する時間</returns>
        private IEnumerator ScaleUpStill(Action _end)
        {
                ScreenManager.isStory = true;
                m_Canvas.overrideSorting = true;
                // While the override is on, this canvas draws with order 105, so the enlarged
                // still covers sibling items that have lower orders.
                m_Canvas.sortingOrder = SORTORDER;

                yield return StartCoroutine(TweenRunner.DoRun(STILL_MOVE_SPEED, TweenRunner.EasingType.OutQuint, (_progressRate) =>
                 {
                         // Size moves linearly from min to max with the rate: at 0.5 it is
                         // (358,202) + (976,798) * 0.5 = (846,601). Position x and y shrink toward
                         // the world origin (halved at 0.5, zero at 1.0), and z is kept.
                         m_RootTransform.sizeDelta = MIN_IMAGE_SIZE + ((MAX_IMAGE_SIZE - MIN_IMAGE_SIZE) * _progressRate);
                         Vector3 pos = m_FirstPosition - (m_FirstPosition * _progressRate);
                         pos.z = m_FirstPosition.z;
                         m_RootTransform.position = pos;
                 }, null));

                // Runs only after the tween coroutine has finished, because the yield above waits
                // for it.
                _end();
        }

        /// <summary>
        /// スチルを縮小する
        /// </summary>
        /// <param name="_end">アニメーションの終了時に呼ばれるコールバック</param>
        /// <returns>処理する時間</returns>
        private IEnumerator ScaleDownStill(Action _end)
        {
                ScreenManager.isStory = true;

                yield return StartCoroutine(TweenRunner.DoRun(STILL_MOVE_SPEED, TweenRunner.EasingType.OutQuint, (_progressRate) =>
                {
                        // This mirrors the enlarge step: at rate 0 the size is max, at 0.5 it is
                        // (846,601), and at 1.0 it is (358,202). Position x and y grow back from
                        // the origin to m_FirstPosition.
                        m_RootTransform.sizeDelta = MAX_IMAGE_SIZE + ((MAX_IMAGE_SIZE - MIN_IMAGE_SIZE) * -_progressRate);
                        Vector3 pos = m_FirstPosition * _progressRate;
                        pos.z = m_FirstPosition.z;
                        m_RootTransform.position = pos;
                        // Sorting goes back to normal once the rate passes 0.9, shortly before the
                        // shrink ends. The overrideSorting check makes the change happen once, not
                        // on every later frame.
                        if (_progressRate > CANVAS_ACTIVE_TIME && m_Canvas.overrideSorting)
                        {
                                m_Canvas.overrideSorting = false;
                        }
                }, null));

                _end();
        }
}
