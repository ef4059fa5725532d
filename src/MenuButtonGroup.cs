/*
 * Collects the MenuButtonContents under this object, sorts them by buttonNum and points each one's
 * click at this group. The group then raises onClickEvent with that number. The array is built
 * lazily on first use or in Start. The context-menu helpers assign numbers in the editor.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// イベントリスナー登録したボタングループ
/// </summary>
public class MenuButtonGroup : MonoBehaviour
{
    /// <summary>
    /// コンテンツへのClickEventのイベントリスナー
    /// </summary>
    public event Action<int> onClickEvent;
    /// <summary>
    /// ボタン内容保持クラス
    /// </summary>
    private MenuButtonContents[] contents
    {
        get
        {
            // First access builds the array, so GetContent and contentsCount work even before
            // Start.
            if (m_Contents == null)
            {
                ResetChildReference();
            }

            return m_Contents;
        }
        set
        {
            m_Contents = value;
        }
    }
    MenuButtonContents[] m_Contents;
    /// <summary>
    /// コンテンツ数を返す
    /// </summary>
    public int contentsCount
    {
        get
        {
            return contents.Length;
        }
    }
    /// <summary>
    /// 非アクティブオブジェクトも含めるか
    /// </summary>
    [Header("--非アクティブオブジェクトも含めるか")]
    [SerializeField]
    private bool m_IncludeInactive = true;

    // Use this for initialization
    void Start()
    {
        if (m_Contents == null)
        {
            ResetChildReference();
        }
    }

    /// <summary>
    /// ボタンクリック時コール
    /// </summary>
    /// <param name="num"></param>
    private void OnClick(int num)
    {
        (onClickEvent ?? ((int _) => { }))(num);
    }

    /// <summary>
    /// 管理しているButtonContetts[?]を返す
    /// </summary>
    /// <param name="index">配列ナンバー</param>
    /// <returns></returns>
    public MenuButtonContents GetContent(int index)
    {
        // index is the position after sorting, not buttonNum. The two match only when the numbers
        // run 0..n-1.
        return contents[index];
    }

    /// <summary>
    /// 子のButtonContentsを参照に入れる
    /// </summary>
    public void ResetChildReference()
    {
        contents = GetComponentsInChildren<MenuButtonContents>(m_IncludeInactive);
        // Orders by ascending number, for example 2,0,1 becomes 0,1,2. Array.Sort is unstable, so
        // equal numbers have no fixed order.
        Array.Sort(contents, (MenuButtonContents a, MenuButtonContents b) => { return a.buttonNum - b.buttonNum; });
        for (int i = 0; i < contents.Length; i++)
        {
            // Overwrites each button's callback with this group's relay.
            contents[i].Init(OnClick);
        }
    }

    /// <summary>
    /// ボタンナンバーを自動で振る（並びから）
    /// </summary>
    [ContextMenu("AutoSetContentsNum")]
    public void AutoSetContentsNum()
    {
        // Numbers follow GetComponentsInChildren order. No Init is called here, so clicks are not
        // wired until ResetChildReference runs.
        contents = GetComponentsInChildren<MenuButtonContents>(m_IncludeInactive);
        for (int i = 0; i < contents.Length; i++)
        {
            contents[i].buttonNum = i;
        }
    }

    /// <summary>
    /// 対象オブジェクトにButtonContentsを加える
    /// </summary>
    [ContextMenu("AutoSetChiltComponent")]
    public void AutoSetContentsComponent()
    {
        // Only direct children are covered. A skipped inactive child leaves a null slot, for
        // example [c0, null, c2] with numbers 0 and 2.
        contents = new MenuButtonContents[this.transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            if (!m_IncludeInactive && !transform.GetChild(i).gameObject.activeInHierarchy)
            {
                continue;
            }
            MenuButtonContents cnt = transform.GetChild(i).GetComponent<MenuButtonContents>();
            if (!cnt)
            {
                // RequireComponent makes Unity add a Button along with it.
                cnt = transform.GetChild(i).gameObject.AddComponent<MenuButtonContents>();
            }
            cnt.buttonNum = i;
            contents[i] = cnt;
        }                
    }
}
