/*
 * Wraps a Button so that a click reports this button's number to a callback given through Init.
 * Until Init runs, clicks do nothing. The label text is read and written through a lazily found
 * child Text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ボタン内容保持クラス
/// </summary>
[RequireComponent(typeof(Button))]
public class MenuButtonContents : MonoBehaviour
{
    /// <summary>
    /// ボタン番号
    /// </summary>
    public int buttonNum
    {
        get
        {
            return m_ButtonNum;
        }
        set
        {
            m_ButtonNum = value;
        }
    }
    /// <summary>
    /// Set in the inspector or by MenuButtonGroup's numbering helpers.
    /// </summary>
    [SerializeField]
    private int m_ButtonNum = 0;
    /// <summary>
    /// 参照するボタンコンポーネント
    /// </summary>
    public Button button
    {
        get;
        private set;
    }
    /// <summary>
    /// ボタンテキスト
    /// </summary>
    public string buttonText
    {
        get
        {
            Text text = TryGetButtonText();
            // With no child Text the getter returns an empty string and the setter does nothing.
            return (text != null) ? text.text : string.Empty;
        }
        set
        {
            Text text = TryGetButtonText();
            if (text != null)
            {
                text.text = value;
            }
        }
    }
    private Text m_ButtonText;

    /// <summary>
    /// ボタンクリック時コール関数
    /// ボタンナンバーを渡す
    /// </summary>
    private Action<int> m_OnClick;

    private void Awake()
    {
        button = GetComponent<Button>();
        // button is null until Awake runs.
        button.onClick.AddListener(OnClick);
    }

    /// <summary>
    /// テキストコンポーネント取得
    /// </summary>
    /// <returns></returns>
    private Text TryGetButtonText()
    {
        // Caches the first child Text found. The Unity null check also triggers a new search if
        // the cached component was destroyed.
        if (m_ButtonText == null)
        {
            m_ButtonText = GetComponentInChildren<Text>();
        }
        return m_ButtonText;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="onClick"></param>
    public void Init(Action<int> onClick)
    {
        // Replaces any earlier callback. Only one callback is kept.
        m_OnClick = onClick;
    }

    /// <summary>
    /// ボタンクリック
    /// </summary>
    private void OnClick()
    {
        (m_OnClick ?? ((int _) => { }))(m_ButtonNum);
    }
}
