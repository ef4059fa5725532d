/*
 * Shows a popup with caller-supplied description, character-name text and switch state, and
 * reports its outcome through the caller's callback when the object is destroyed. OnButtonPressed
 * records the result, plays a sound and closes; OnDestroy then passes true only if that result was
 * 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// キャラ名リストを表示するポップアップ
/// </summary>
public class PopupNameList : PopupBase
{
    [Header("--説明文")]
    [SerializeField]
    private Text m_Description;

    [SerializeField]
    [Header("--キャラ名リストテキスト")]
    private Text m_CharasText;

    [SerializeField]
    private SwitchObject m_SwitchObj;

    private Action<bool> mCb;
    /// <summary>
    /// Stays 0 unless a button is pressed, so destroying the popup without a press reports false.
    /// </summary>
    private int mResult;

    /// <summary>
    /// スイッチ付きポップアップをOpen
    /// </summary>
    /// <param name="aTitleText">ポップアップタイトル</param>
    /// <param name="aDescriptionText">ポップアップ説明文</param>
    /// <param name="aCharaText">ポップアップキャラ名</param>
    /// <param name="aCloseCb">閉じた時の結果通知コールバック</param>
    /// <param name="isTrue">スイッチの初期状態</param>
    public void Open(string aTitleText, string aDescriptionText, string aCharaText, Action<bool> aCloseCb, bool isTrue)
    {
        mCb = aCloseCb;
        m_SwitchObj.IsOn = isTrue;
        m_Description.text = aDescriptionText;
        m_CharasText.text = aCharaText;
        base.Open(aTitleText, delegate { OnButtonPressed(0); });
    }

    // Use this for initialization
    void Start()
    {

    }

    protected override void OnButtonPressed(int result)
    {
        base.OnButtonPressed(result);

        mResult = result;

        // Result 1 plays sound effect 2; every other result, including the 0 passed by Open's
        // delegate, plays 3.
        if (mResult == 1)
        {
            SoundManager.PlaySE(2, false);
        }
        else
        {
            SoundManager.PlaySE(3, false);
        }

        Close();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        if (mCb != null)
        {
            mCb(mResult == 1);
        }
    }
}
