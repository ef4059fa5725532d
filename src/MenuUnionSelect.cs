/*
 * Lets the player pick one of six armies (unions) by flicking, by the page arrows or by tapping a
 * header icon. Init decides between tutorial and battle mode. Battle mode first calls
 * "eventSupporter/unionSelect" and handles the reply in a coroutine. Each page change wraps
 * m_UnionIndex over ARMY_ID, shifts the paging grid, refills the centered page item and crossfades
 * the crest, footer colour and text image. Confirming either advances the tutorial or shows a
 * popup whose accept sends "eventSupporter/unionConfirm" and fades to the next menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
public partial class MenuUnionSelect : BaseMenu
{
    /// <summary>
    /// Six army ids addressed by m_UnionIndex. The array length drives the wrap-around in
    /// ArrowChangePage and MovePage, and crest colour and sprite lookups use index + 1, which
    /// matches these ids.
    /// </summary>
    private static readonly uint[] ARMY_ID = new uint[]
    {
        1,
        2,
        3,
        4,
        5,
        6
    };
    [SerializeField]
    [Header("--軍ページグリッド")]
    private PagingGrid m_PageGridLayout;
    [Header("--軍アイコンボタングループ")]
    [SerializeField]
    private MenuButtonGroup m_ButtonGroup;
    [Header("--軍ページ")]
    [SerializeField]
    private MenuUnionSelectItem m_SelectItem;
    [Header("--軍アイコン")]
    [SerializeField]
    private ArmyIcon m_Icon;
    [SerializeField]
    [Header("--グラデーション")]
    private Image m_FooterGradation;
    [SerializeField]
    [Header("--家紋")]
    private UICrossFade m_Crest;
    [Header("--テキスト画像")]
    [SerializeField]
    private UICrossFade m_TextImage;
    [Header("--アトラス")]
    [SerializeField]
    private UnityUIAtlas m_Atlas;
    [Header("--フッター軍カラー")]
    [SerializeField]
    private Image m_FooterColor;
    [SerializeField]
    [Header("--イベント用背景")]
    private Image m_BackGround;
    /// <summary>
    /// Looked up by the grid's FOMJGPPLANL value in OnArmyShift, not by m_UnionIndex.
    /// </summary>
    private ItemPool<MenuUnionSelectItem> m_PageItems;
    /// <summary>
    /// Index last passed to SetItem. OnArmyShift skips work when it equals m_UnionIndex, and
    /// MoveSelect mode hides the story character at this index.
    /// </summary>
    private int m_PrevPageIndex = 1;
    private int m_UnionIndex;
    private SceneId m_Next_Menu;
    private Coroutine m_FadeCoroutine;
    private SceneId m_BackMenu;
    private uint m_EventId;
    private string m_BackgroundId;
    /// <summary>
    /// Asset keys handed to SpriteLoader.ReleaseAsset on destroy.
    /// </summary>
    private List<ulong> m_uKeys = new List<ulong>();
    private const string SELECT_UNION_FIRST_HALF_POPUP_TEXT = "select_unionbattle_firsthalf_popup_text";
    private const string SELECT_UNION_LATTER_HALF_POPUP_TEXT = "select_unionbattle_latterhalf_popup_text";
    private const string UNION_SELECT_MOVE_POPUP_TEXT = "select_unionbattle_move_popup_text";
    private List<ArmyIcon> m_ArmyIconList = new List<ArmyIcon>();
    private List<Sprite> m_TextImageList = new List<Sprite>();
    private List<Sprite> m_KeyImageList = new List<Sprite>();
    /// <summary>
    /// Read by m_UnionIndex in battle mode, so it needs an entry for every ARMY_ID index before
    /// SetItem runs.
    /// </summary>
    private List<MasterRecord2> m_Data = new List<MasterRecord2>();
    /// <summary>
    /// Used only in MoveSelect mode, where it is indexed by both m_UnionIndex and m_PrevPageIndex.
    /// </summary>
    private List<StoryChara> m_StoryChara = new List<StoryChara>();
    private MenuUnionSelect.MenuKind m_Type;
    private MenuUnionSelect.HalfSelectKind m_TransfersType;
    private MenuUnionSelect.EventSelectType m_EventType;
    /// <summary>
    /// Wraps the server reply so that stepping the coroutine runs Menu.Init(result) and the
    /// enumerator that call returns.
    /// </summary>
    [DebuggerHidden]
    private IEnumerator ArmySelectApiSuccess(object result)
    {
        MenuUnionSelect.ApiSuccessCoroutine coroutine = new MenuUnionSelect.ApiSuccessCoroutine();
        coroutine.source = result;
        coroutine.Menu = this;
        return coroutine;
    }
    /// <summary>
    /// Releases every collected sprite key, then asks ResourceManager to run its memory-warning
    /// handling so the released assets can be unloaded.
    /// </summary>
    private void OnDestroy()
    {
        this.m_TextImageList = null;
        for (int i = 0; i < this.m_uKeys.Count; i++)
        {
            SpriteLoader.ReleaseAsset(this.m_uKeys[i]);
        }
        SingletonMonoBehaviour<ResourceManager>.Instance.DidReceiveMemoryWarning(string.Empty);
    }
    private void Update()
    {
        // A left flick moves to the next army (+1) and a right flick to the previous one (-1).
        // Other directions are ignored.
        if (this.IsEnableFlick())
        {
            SwipeInput.Direction flickDir = InputManager.GetFlickDir(0);
            switch (flickDir)
            {
                case SwipeInput.Direction.Left:
                    this.ArrowChangePage(1);
                    break;
                case SwipeInput.Direction.Right:
                    this.ArrowChangePage(-1);
                    break;
            }
        }
    }
    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);
        // Tutorial mode skips the server request and loads its data through InitCoro.
        this.m_Type = ((TutorialManager.IsNotEnded) ? MenuUnionSelect.MenuKind.Tutorial : MenuUnionSelect.MenuKind.Battle);
        if (this.m_Type == MenuUnionSelect.MenuKind.Tutorial)
        {
            base.StartCoroutine(this.InitCoro());
        }
        else
        {
            // Both values fall back to 0 when the key is absent from hash.
            this.m_TransfersType = (MenuUnionSelect.HalfSelectKind)ParamReader.DNEIPADMFPB<int>(hash, "event_type", 0);
            this.m_EventId = ParamReader.DNEIPADMFPB<uint>(hash, "mst_event_id", 0u);
            // Only EverOrSecret maps to MoveSelect. This value is sent as editionType and later
            // selects the SetItem branch and the popup mode.
            this.m_EventType = ((this.m_TransfersType == MenuUnionSelect.HalfSelectKind.EverOrSecret) ? MenuUnionSelect.EventSelectType.MoveSelect : MenuUnionSelect.EventSelectType.FirstSelect);
            Hashtable hashtable = new Hashtable();
            hashtable["userID"] = UserSession.UserId;
            hashtable["mstEventSupporterID"] = this.m_EventId;
            hashtable["editionType"] = (int)this.m_EventType;
            // The reply is processed in a coroutine started on this menu, so it stops if the
            // menu's GameObject is destroyed.
            Api.Request("eventSupporter/unionSelect", hashtable, delegate(object result)
            {
                base.StartCoroutine(this.ArmySelectApiSuccess(result));
            }, null);
            // Defaults to UnionBattleMainMenu when the caller gives no next_menu.
            this.m_Next_Menu = ParamReader.DNEIPADMFPB<SceneId>(hash, "next_menu", SceneId.UnionBattleMainMenu);
        }
        // The text image is shown only during the tutorial.
        this.m_TextImage.gameObject.SetActive(this.m_Type == MenuUnionSelect.MenuKind.Tutorial);
    }
    [DebuggerHidden]
    private IEnumerator InitUnionMoveCoro()
    {
        MenuUnionSelect.ArmyIconLoader coroutine = new MenuUnionSelect.ArmyIconLoader();
        coroutine.Owner = this;
        return coroutine;
    }
    [DebuggerHidden]
    private IEnumerator InitTutorial()
    {
        MenuUnionSelect.ImageLoadIterator coroutine = new MenuUnionSelect.ImageLoadIterator();
        coroutine.Menu = this;
        return coroutine;
    }
    [DebuggerHidden]
    private IEnumerator InitBattle()
    {
        MenuUnionSelect.BattleCoroutine coroutine = new MenuUnionSelect.BattleCoroutine();
        coroutine.Owner = this;
        return coroutine;
    }
    private void FadeInEnd()
    {
        if (TutorialManager.IsNotEnded)
        {
            TutorialManager.TutorialProcessRun();
        }
    }
    public void ArrowChangePage(int shift)
    {
        // Input is ignored while the grid reports OEMNMKNPGFD, so a page move cannot start during
        // another.
        if (this.m_PageGridLayout.OEMNMKNPGFD)
        {
            return;
        }
        SoundManager.PlaySE(4u, false);
        // Mathf.Repeat wraps both ways. From index 5 with shift +1, Repeat(6, 6) gives 0. From
        // index 0 with shift -1, Repeat(-1, 6) gives 5.
        this.m_UnionIndex = (int)Mathf.Repeat((float)(this.m_UnionIndex + shift), (float)MenuUnionSelect.ARMY_ID.Length);
        this.m_PageGridLayout.ShiftPage(shift);
        this.OnArmyShift();
        this.TabButtonActiveChange(this.m_UnionIndex);
    }
    private void OnClickHeaderArmy(int index)
    {
        if (this.m_PageGridLayout.OEMNMKNPGFD)
        {
            return;
        }
        // Tapping the army already shown does nothing and plays no sound.
        if (this.m_UnionIndex == index)
        {
            return;
        }
        SoundManager.PlaySE(1u, false);
        this.MovePage(index);
    }
    /// <summary>
    /// Chooses only a direction, and the grid always moves a single page while m_UnionIndex jumps
    /// to the target. From 1 to 4 the shift is +1. The wrap edges are special-cased: 0 to 5 gives
    /// -1 and 5 to 0 gives +1, so the slide looks like one step around the ring.
    /// </summary>
    private void MovePage(int index)
    {
        int shift = 0;
        if (this.m_UnionIndex == 0 && index == MenuUnionSelect.ARMY_ID.Length - 1)
        {
            shift = -1;
        }
        else if (this.m_UnionIndex == MenuUnionSelect.ARMY_ID.Length - 1 && index == 0)
        {
            shift = 1;
        }
        else if (this.m_UnionIndex > index)
        {
            shift = -1;
        }
        else
        {
            shift = 1;
        }
        this.m_UnionIndex = index;
        this.m_PageGridLayout.ShiftPage(shift);
        this.OnArmyShift();
    }
    private void TabButtonActiveChange(int index)
    {
        // The BGM id is the index offset by 5, so index 2 requests id 7.
        SoundManager.PlayBGM((BuildConfig.SceneId)(5 + index));
        int previousIndex = 0;
        // Captures the last icon that is still on before the selection changes. If none is on, the
        // crossfade starts from index 0.
        for (int i = 0; i < this.m_ArmyIconList.Count; i++)
        {
            if (this.m_ArmyIconList[i].IsOn())
            {
                previousIndex = i;
            }
            this.m_ArmyIconList[i].SetSellect(i == index);
        }
        this.UnionDispChange(previousIndex, index);
    }
    private void OnArmyShift()
    {
        // The grid's current page slot, used to choose which pooled item to refill.
        int fOMJGPPLANL = this.m_PageGridLayout.FOMJGPPLANL;
        // Nothing changed since the last SetItem, so the page content and header stay as they are.
        if (this.m_PrevPageIndex == this.m_UnionIndex)
        {
            return;
        }
        this.SetItem(this.m_PageItems[fOMJGPPLANL]);
        this.TabButtonActiveChange(this.m_UnionIndex);
    }
    private void SetItem(MenuUnionSelectItem _item)
    {
        switch (this.m_Type)
        {
            case MenuUnionSelect.MenuKind.Tutorial:
                // Tutorial pages get no master record.
                _item.Init(MenuUnionSelect.ARMY_ID[this.m_UnionIndex], this.m_KeyImageList[this.m_UnionIndex], new Action(this.OnClickSelectButton), null);
                break;
            case MenuUnionSelect.MenuKind.Battle:
                if (this.m_EventType == MenuUnionSelect.EventSelectType.FirstSelect)
                {
                    _item.Init(MenuUnionSelect.ARMY_ID[this.m_UnionIndex], this.m_KeyImageList[this.m_UnionIndex], new Action(this.OnClickSelectButton), this.m_Data[this.m_UnionIndex]);
                }
                else if (this.m_EventType == MenuUnionSelect.EventSelectType.MoveSelect)
                {
                    // Hides the previous army's character before the new one is attached, so only
                    // one is shown.
                    this.m_StoryChara[this.m_PrevPageIndex].Hide(null, null);
                    _item.InitUnionMove(MenuUnionSelect.ARMY_ID[this.m_UnionIndex], this.m_StoryChara[this.m_UnionIndex], new Action(this.OnClickSelectButton), this.m_Data[this.m_UnionIndex]);
                }
                break;
        }
        // Recorded so the next OnArmyShift can detect a real change and MoveSelect can hide this
        // character.
        this.m_PrevPageIndex = this.m_UnionIndex;
    }
    private bool IsEnableFlick()
    {
        // Flicks count only when input is ready, a flick occurred, FNOHEOJKIOF is false, no popup
        // is open and the grid is idle.
        return SingletonMonoBehaviour<InputManager>.IsInitialized && InputManager.IsFlick(0) && !ScreenManager.FNOHEOJKIOF && PopupManager.OpenPopupCount == 0 && !this.m_PageGridLayout.OEMNMKNPGFD;
    }
    public void OnClickSelectButton()
    {
        SoundManager.PlaySE(2u, false);
        if (this.m_Type == MenuUnionSelect.MenuKind.Tutorial)
        {
            // The tutorial receives the chosen army id as its argument.
            TutorialManager.TutorialProcessRun(new object[]
            {
                MenuUnionSelect.ARMY_ID[this.m_UnionIndex]
            });
        }
        else
        {
            // The key stays empty if m_TransfersType is none of the three kinds.
            string popupTextKey = string.Empty;
            switch (this.m_TransfersType)
            {
                case MenuUnionSelect.HalfSelectKind.FirstHalfSelect:
                    popupTextKey = "select_unionbattle_firsthalf_popup_text";
                    break;
                case MenuUnionSelect.HalfSelectKind.LatterHalfSelect:
                    popupTextKey = "select_unionbattle_latterhalf_popup_text";
                    break;
                case MenuUnionSelect.HalfSelectKind.EverOrSecret:
                    popupTextKey = "select_unionbattle_move_popup_text";
                    break;
            }
            // The popup title is the UnionData name found by the army id as a string. Next runs
            // only when the player accepts.
            PopupManager.ShowPopupUnionSelect(MasterTable<UnionData>.Lookup(MenuUnionSelect.ARMY_ID[this.m_UnionIndex].ToString()).Name, TextLocalizer.GetText(popupTextKey, string.Empty), new Action(this.Next), (int)this.m_EventType);
        }
    }
    private void Next()
    {
        Hashtable hashtable = new Hashtable();
        hashtable["userID"] = UserSession.UserId;
        hashtable["mstUnionID"] = MenuUnionSelect.ARMY_ID[this.m_UnionIndex];
        hashtable["mstEventSupporterID"] = this.m_EventId;
        hashtable["editionType"] = (int)this.m_EventType;
        // Raising FNOHEOJKIOF blocks flicks in IsEnableFlick while the request is pending.
        ScreenManager.FNOHEOJKIOF = true;
        Api.Request("eventSupporter/unionConfirm", hashtable, delegate(object result)
        {
            this.ArmyConfirmApiSuccess(result);
        }, null);
    }
    private void ArmyConfirmApiSuccess(object result)
    {
        // Carries the event id to the next menu, which opens after the fade-out completes.
        MenuUnionSelect.ConfirmSuccessCoroutine navigator = new MenuUnionSelect.ConfirmSuccessCoroutine();
        navigator.Owner = this;
        DataReader reader = new DataReader(result);
        navigator.NextParams = new Dictionary<string, object>();
        navigator.NextParams["id"] = this.m_EventId;
        ScreenManager.FNOHEOJKIOF = true;
        ScreenManager.FadeOut(new Action(navigator.NavigateNextMenuKeep01));
    }
    /// <summary>
    /// Converts the 0-based page index to the 1-based id that the colour lookup takes.
    /// </summary>
    private Color GetFamilyCrestColor(int rollNum)
    {
        return UserSession.EJIKAGJLFBC((uint)(rollNum + 1));
    }
    private void UnionDispChange(int now, int next)
    {
        // Holds the start and end colours that the tween steps between for the footer gradient.
        MenuUnionSelect.CrestFadeState fadeState = new MenuUnionSelect.CrestFadeState();
        fadeState.Owner = this;
        fadeState.StartColor = this.GetFamilyCrestColor(now);
        fadeState.EndColor = this.GetFamilyCrestColor(next);
        Sprite sprite = UserSession.FNGOGCNNHOL(this.m_Atlas, (uint)(next + 1));
        // Stops any running fade so two tweens never drive the footer at once.
        if (this.m_FadeCoroutine != null)
        {
            base.StopCoroutine(this.m_FadeCoroutine);
        }
        // Uses the grid's centering time so the colour fade ends with the page slide.
        this.m_FadeCoroutine = base.StartCoroutine(TweenRunner.IAENOHHLJEI(this.m_PageGridLayout.m_CenteringTime, new Action<float>(fadeState.ApplyFooterGradientStep02), null));
        this.m_Crest.CrossFade(sprite, this.m_PageGridLayout.m_CenteringTime, fadeState.EndColor, null);
        // The text image is crossfaded only when a sprite exists for the target index.
        if (this.m_TextImageList.Count > next)
        {
            this.m_TextImage.CrossFade(this.m_TextImageList[next], this.m_PageGridLayout.m_CenteringTime, Color.white, null);
        }
    }
    protected override void OnBack()
    {
        // Same fade-then-navigate pattern as confirming, but it goes back and still passes the
        // event id.
        MenuUnionSelect.BackMenuNavigator navigator = new MenuUnionSelect.BackMenuNavigator();
        navigator.Owner = this;
        base.OnBack();
        navigator.NextParams = new Dictionary<string, object>();
        navigator.NextParams["id"] = this.m_EventId;
        ScreenManager.FNOHEOJKIOF = true;
        ScreenManager.FadeOut(new Action(navigator.NavigateBackKeep04));
    }
    private sealed partial class ApiSuccessCoroutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal object source;
        internal DataReader Reader;
        internal MenuUnionSelect Menu;
        internal object Current;
        internal bool disposed;
        internal int state;
        private IEnumerator body;
        /// <summary>Steps the union list handler (Init(object)).</summary>
        public bool MoveNext()
        {
            // Init(source) is called lazily on the first MoveNext, so nothing runs until the
            // coroutine is first stepped.
            if (this.body == null) this.body = this.Menu.Init(this.source);
            // Once disposed, the body is not stepped again and iteration reports that it has
            // finished.
            bool more = !this.disposed && this.body.MoveNext();
            this.Current = this.body.Current;
            return more;
        }
        object IEnumerator.Current => this.Current;
        /// <summary>
        /// The wrapped body cannot be restarted.
        /// </summary>
        public void Reset() { throw new NotSupportedException(); }
        [DebuggerHidden]
        public void Dispose()
        {
            // Marks the wrapper as finished. The body enumerator itself is not disposed here.
            this.disposed = true;
            this.state = -1;
        }
        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.Current;
            }
        }
    }
}
