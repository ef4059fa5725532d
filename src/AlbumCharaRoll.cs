/*
 * Shows a rolling carousel of character stand images for an album screen, rolled by flicks or
 * direct Roll calls. Init stores the list, and an empty list hides everything and finishes at
 * once. Otherwise InitCoroutine loads a sprite for each entry not yet cached, waits for all of
 * them, fills the slots and sets the crest and footer colour. Roll moves m_PosRoll, whose Rolled
 * event refills the slots, and cross-fades the crest and footer when the union ID changes. Every
 * character index is wrapped against the list count, and each loaded sprite key is kept so it can
 * be released on destroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

//=============================================================================
//
//=============================================================================
public class AlbumCharaRoll : MonoBehaviour
{
  /// <summary>
  /// Applied to the crest image both at init and in the cross-fade colour during a roll.
  /// </summary>
  private const float CREST_ALPHA = 0.5f;

  [SerializeField, Header("--スクロールコンポーネント")] private UIPositionRoll m_PosRoll;

  [Header("--ルートオブジェ")]
  [SerializeField] private GameObject m_Root;
  [Header("--家紋")]
  [SerializeField] private UICrossFade m_Crest;
  [SerializeField, Header("--下のグラデーション")] private Image m_FooterGradation;
  [Header("--家紋アトラス")]
  [SerializeField] private UnityUIAtlas m_CrestAtlas;
  [Header("--左矢印")]
  [SerializeField] private GameObject m_ArrowLeft;
  [SerializeField, Header("--右矢印")] private GameObject m_ArrowRight;
  [Header("--未表示オブジェ")]
  [SerializeField] private GameObject m_EmptyObj;

  //--登録しているキャラクタリスト
  private List<ListEntry2> charaList;

  //--立ち絵スプライト辞書
  private Dictionary<uint, Sprite> m_CharaSprites;

  //--立ち絵キーセット
  private Dictionary<uint, ulong> m_CharaKeys = new Dictionary<uint, ulong>();

  /// <summary>
  /// Kept so a new roll can stop the previous footer tween before starting another; otherwise two
  /// tweens would write the footer colour at once.
  /// </summary>
  private Coroutine m_FadeCoroutine;

  //=========================================================================
  //
  //=========================================================================
  void OnDestroy()
  {
    // Each key here was stored by a load callback in LoadCharaStand, so this pairs every completed
    // load with one release.
    foreach (var key in m_CharaKeys.Values)
    {
      SpriteLoader.ReleaseAsset( key );
    }
  }

  //=========================================================================
  //
  //=========================================================================
  private void Update()
  {
    // A left flick rolls forward (+1) and a right flick rolls back (-1), only while this session
    // check passes.
    if(UserSession.CheckCharaAlbumPattern()) {
      switch(InputManager.GetFlickDir(0)) {
        case SwipeInput.Direction.Left:
          Roll(1);
          break;
        case SwipeInput.Direction.Right:
          Roll(-1);
          break;
        default:
          break;
      }
    }
  }

  //=========================================================================
  //-  ステータスのロール
  //-  int direction ロールを回す方向
  //=========================================================================
  public void Roll( int direction )
  {
    // Covers a missing or empty list; with a single character there is nothing to roll to, so no
    // sound plays and no state changes.
    if(ArrayUtility.IsEmpty(charaList)) return;
    if(charaList.Count <= 1)
    {
      return;
    }

    // 音を再生
    SoundManager.PlaySE( 4, false );

    //--開始前に一番外側の使い回し直しとく
    int nextPoint = 0;
    if( 0 < direction ) {
      nextPoint = m_PosRoll.ItemCount-2;
    }else {
      nextPoint = 2;
    }
    //--
    for( int i = 0; i < m_PosRoll.ItemCount; ++i ) {
      // Hide the slot at nextPoint before rolling so the wrapped-around object is not seen sliding
      // across; with ItemCount 5 a forward roll hides slot 3, a backward roll hides slot 2.
      m_PosRoll.GetMoveObjectFromPoint( i ).gameObject.SetActive( i != nextPoint );
    }

    // The union ID is read before and after m_PosRoll.Roll because Roll changes CurrentIndex;
    // GetNowUnionID wraps whatever index it gets, so with 3 characters an index of 3 reads entry
    // 0.
    int nowNum = m_PosRoll.CurrentIndex;
    uint nowUnionID = GetNowUnionID( nowNum );
    m_PosRoll.Roll( direction );

    int nextNum = m_PosRoll.CurrentIndex;
    uint nextUnionID = GetNowUnionID( nextNum );

    // フッターの色・家紋の切り替え
    if( nowUnionID != nextUnionID )
    {
      // The old character's crest colour is the start colour of the footer tween.
      var nowColor = GetFamilyCrestColor( nowNum );
      var nextSprite = GetFamilyCrestSprite( nextNum );
      var nextColor = GetFamilyCrestColor( nextNum );
      var endColor = nextColor;

      // 家紋の無いキャラは入れ替えた際はフッターの色も家紋の色になるので、それを防ぐ
      if( nextUnionID == BuildConfig.MaxRankValue )
      {
        endColor = UserSession.GetDefaultFamilyCrestColor();
      }

      // 家紋は薄くしておく
      nextColor.a = CREST_ALPHA;
      // The crest cross-fade lasts the roll time, so it ends together with the slide.
      m_Crest.CrossFade( nextSprite, m_PosRoll.m_RollTime, nextColor );

      // フッターの色は直接変更していく
      if( m_FadeCoroutine != null ) { StopCoroutine( m_FadeCoroutine ); }
      // Color.Lerp clamps its factor to 0..1, so the footer ends exactly on endColor.
      m_FadeCoroutine = StartCoroutine( TweenRunner.FadeColors( m_PosRoll.m_RollTime, ( float time ) =>
      {
        m_FooterGradation.color = Color.Lerp( nowColor, endColor, time );
      } ) );
    }
	}

  //=========================================================================
  //
  //=========================================================================
  public ListEntry2 GetNowCharaParam()
  {
    // Mathf.Repeat also wraps negative indices: with 4 characters, -1 gives 3 and 5 gives 1.
    int current = (int)Mathf.Repeat( m_PosRoll.CurrentIndex, charaList.Count );
    return charaList[current];
  }

  //=========================================================================
  //
  //=========================================================================
  public YieldInstruction Init( List<ListEntry2> _charaList, System.Action onFinish = null )
  {
    // Only the list reference is stored, so later changes the caller makes to that list are seen
    // by rolling.
    charaList = _charaList;
    bool isActive = !ArrayUtility.IsEmpty<ListEntry2>(charaList);

    // With an empty list, MenuDispUpdate(false) shows the empty object and hides the crest, arrows
    // and footer before the root itself is hidden.
    if(!isActive)
    {
      MenuDispUpdate(isActive);
    }

    //--未表示判定
    if(!isActive)
    {
      m_Root.SetActive(false);
      if( onFinish != null ) onFinish();
      return null;
    }

    // The returned Coroutine lets a caller yield until all sprites are loaded and the view is set.
    return StartCoroutine(InitCoroutine(onFinish, isActive));
	}

  //=========================================================================
  //
  //=========================================================================
  void MenuDispUpdate(bool isActive)
  {
    //--表示判定
    m_Crest.gameObject.SetActive(isActive);

    //--キャラが1体以下なら非表示
    m_ArrowLeft.SetActive( isActive && (2 <= charaList.Count) );
    // Arrows appear only with two or more characters, matching the guard in Roll.
    m_ArrowRight.SetActive( isActive && (2 <= charaList.Count) );

    m_EmptyObj.SetActive(!isActive);

    m_FooterGradation.gameObject.SetActive(isActive);
  }

  //=========================================================================
  //
  //=========================================================================
  IEnumerator InitCoroutine(System.Action onFinish, bool isActive)
  {
    // Raised here and lowered after the sprites load and colours are set, so the loading display
    // spans the whole init.
    ScreenManager.LoadingAddCount();

    //--スプライトメモリ領域の確保
    if(m_CharaSprites == null)
    {
      // Runs only on the first Init: the roll is reset to 0 and UpdateRollCharas is subscribed
      // once, and the sprite cache survives later Init calls.
      m_CharaSprites = new Dictionary<uint, Sprite>();
      m_PosRoll.SetRollNum( 0 );
      m_PosRoll.Rolled += UpdateRollCharas;
    }

    //--初期のキャラスプライトを取得
    yield return LoadCharaStand();    //--取得されるの待つ

    m_Root.SetActive(true);
    for(int i = 0; i < m_PosRoll.ItemCount; ++i)
    {
      // Slot 0 is always shown; the other slots only when there is more than one character, so one
      // character is not repeated in the neighbouring slots.
      m_PosRoll.GetMoveObjectFromPoint(i).gameObject.SetActive((i == 0) ? true : (charaList.Count > 1));
    }
    UpdateRollCharas();

    //--家紋を変更
    var nowCrest = GetFamilyCrestSprite(m_PosRoll.CurrentIndex);
    var nowColor = GetFamilyCrestColor(m_PosRoll.CurrentIndex);
    m_Crest.MainImage.sprite = nowCrest;
    m_Crest.MainImage.color = nowColor;
    ArrayUtility.SetAlpha( m_Crest.MainImage, CREST_ALPHA );

    //--下地の色を変更
    var familyID = GetNowUnionID(m_PosRoll.CurrentIndex);
    // A character without a crest gets the default footer colour, not the crest colour.
    if(familyID == BuildConfig.MaxRankValue) {
      nowColor = UserSession.GetDefaultFamilyCrestColor();
    }
    m_FooterGradation.color = nowColor;

    ScreenManager.LoadingSubCount();

    //--初期化のための表示設定
    MenuDispUpdate(isActive);

    if(onFinish != null) onFinish();
  }


  //=========================================================================
  //
  //=========================================================================
  CustomYieldInstruction LoadCharaStand()
  {
    // The counter starts at the list count and drops once per entry, at once when cached or in the
    // load callback; the returned wait ends when it reaches zero, and if a callback never runs the
    // wait does not end.
    int loadCounter = charaList.Count;
    for( int i = 0; i < charaList.Count; ++i )
    {
      uint cUnitID = charaList[i].EntryId;

      //--まだ取得していないならロードし、完了時にカウンターを減らす
      if( !m_CharaSprites.ContainsKey( cUnitID ) )
      {
        StartCoroutine(
          SpriteLoader.LoadAlbumCharaListFromUnitID( cUnitID, ( ulong key, ResourceHandle handle, Sprite sprite ) =>
          {
            // cUnitID is declared inside the loop, so each callback captures its own ID.
            m_CharaSprites[cUnitID] = sprite;
            m_CharaKeys[cUnitID] = key;
            --loadCounter;
          } )
        );
      }
      //--既にスプライトを取得していたら、処理を行わない（カウンターを減らすだけ）
      else
      {
        --loadCounter;
      }
    }

    return new WaitWhile( () => { return (loadCounter > 0); } );
  }

  //=========================================================================
  //
  //=========================================================================
  Sprite GetFamilyCrestSprite(int rollNum)
  {
    // The crest sprite is taken from m_CrestAtlas by the union ID of the wrapped entry.
    return UserSession.GetFamilyCrestSprite( m_CrestAtlas, GetNowUnionID( rollNum ) );
  }

  Color GetFamilyCrestColor(int rollNum)
  {
    // An army with no union row (99: no crest) takes the colour of a crest that belongs to no army.
    uint unionId = GetNowUnionID( rollNum );
    return unionId == BuildConfig.MaxRankValue ? UserSession.GetDefaultFamilyCrestColor() : UserSession.GetFamilyCrestColor( unionId );
  }

  uint GetNowUnionID(int rollNum)
  {
    // An entry equal to BuildConfig.SpecialItemId returns MaxRankValue without a master lookup;
    // others read UnionID from CharaMaster keyed by EntryId as a string.
    int current = (int)Mathf.Repeat( rollNum, charaList.Count );
    if( charaList[current].EntryId == BuildConfig.SpecialItemId )
    {
      return BuildConfig.MaxRankValue;
    }
    return MasterTable<CharaMaster>.Lookup( charaList[current].EntryId.ToString() ).UnionID;
  }

  /// <summary>
  /// Called once at init and again on each Rolled event of m_PosRoll.
  /// </summary>
  void UpdateRollCharas()
  {
    // Slots from 0 up to ItemCount/2 show the current character and those after it; the rest show
    // those before it, wrapping. With ItemCount 5 and roll 7: slots 0–2 show 7, 8, 9 and slots 3–4
    // show 5, 6, all taken modulo the list count.
    int maxCount = m_PosRoll.ItemCount / 2 + 1;
    for(int i = 0; i < maxCount; ++i)
    {
      SetItemState( i, m_PosRoll.CurrentIndex + i );
    }
    for(int i = maxCount; i < m_PosRoll.ItemCount; ++i)
    {
      SetItemState( i, m_PosRoll.CurrentIndex - (m_PosRoll.ItemCount - i) );
    }
  }

  void SetItemState(int pointIdx, int charaIdx)
  {
    // The name is always set, but the image only when the sprite is cached; otherwise the slot
    // keeps whatever image it had.
    charaIdx = (int)Mathf.Repeat( charaIdx, charaList.Count );
    var pointObj = m_PosRoll.GetMoveObjectFromPoint( pointIdx ).GetComponent<AlbumCharaItem>();
    uint cUnitID = charaList[charaIdx].EntryId;
    pointObj.SetCharaName( charaList[charaIdx].Subhead );

    // スプライトが取得できているか確認
    if( m_CharaSprites.ContainsKey( cUnitID ) )
    {
      Sprite sprite = m_CharaSprites[cUnitID];
      pointObj.SetCharaImage( sprite );
    }
  }
}
