/*
 * Plays back a battle whose turns are already decided, as a state machine that Update advances
 * each frame. InitBattleData supplies the stage data and picks the enemy manager. The modes then
 * run in order: init, resource load, one-time character creation, per-wave setup, start animations
 * and the main loop that steps through the wave's action log. ReloadBattleData can replace the
 * rest of the current wave's log and every later wave while a battle is running. Skip mode runs
 * the instant versions of the animations and lets several modes advance in one frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    [SerializeField]
    private BattleResultWaveEnd m_WaveEndObj;
    [SerializeField]
    private BattleUI m_BattleUIMgr;
    [SerializeField]
    private BattleResultManager m_ResultMgr;
    [SerializeField]
    private BattleBGControl m_BGCtr;
    [SerializeField]
    private BattleMoveEffect m_RootActionObj;
    [SerializeField]
    private BattleMoveEffect m_PlayerRootActionObj;
    [SerializeField]
    private BattleMoveEffect m_EnemyRootActionObj;
    [SerializeField]
    private BattleMenu m_BattleMenu;


    /// <summary>
    /// Speed factor read by masterDeltaTime and masterTimeScale. Init sets it to 1.
    /// </summary>
    private float m_masterTimeRate;

    /// <summary>
    /// Current top-level mode. BattleUpdate switches on it every frame.
    /// </summary>
    private BattleState m_BattleMode;
    /// <summary>
    /// Sub-phase inside MainLoop: Start reads the current log entry, Wait lasts while the action
    /// plays, and End moves to the next entry.
    /// </summary>
    private BattlePhase m_ModeState;
    private BattleType m_BattleType;
    private uint m_AreaId;
    private BattleCharaManager m_BtPlayerManager;
    private BattleCharaManager m_BtEnemyManager;

    private BattleStageData m_battleData;
    /// <summary>
    /// Points at the wave_logs list of the current wave, not at a copy, so ReloadBattleData's edits
    /// to that list show up here.
    /// </summary>
    private List<BattleActionData> m_Battle_log;
    /// <summary>
    /// Counts turn changes seen while stepping through the log. It goes up only when two adjacent
    /// entries have different BattleTurn values.
    /// </summary>
    private int m_NowTurn;
    private int m_NowWaveNum;
    /// <summary>
    /// Index into m_Battle_log of the entry being played. GetBattleLog and ModeMainLoop read it.
    /// </summary>
    private int m_NowBattleLogCount;
    private int[] m_RejectHealCountList;

    private RaidQuestResponse m_ResultData;
    private List<RewardPresentEntry> m_GetRewardData;

    private StoryChara[] m_CharaObjList;                        // チャラ実体
    private Sprite[] m_CharaThumSprList;                      // バトルに使用するチャラの顔画像
    private Sprite[] m_CharaCardSprList;                      // バトルに使用するチャラの顔画像
    private Sprite[] m_CardStandSprList;                          // 通常カードスプライト
    private GameObject[] m_CharaCardSkillEffList;
    private GameObject[] m_CharaAtkEffList;                 // 攻撃エフェクトObjは動的確保
    private GameObject[] m_CharaCrtAtkEffList;              // クリティカルエフェクトは動的確保

    private List<Sprite[]> m_EnemySprList;
    private List<Sprite[]> m_EnemyThumSprList;
    private List<GameObject[]> m_EnemyAtkEffList;           // 攻撃エフェクトは配列化
    /// <summary>
    /// Instantiated, inactive copies of the current wave's enemy attack effects, kept at the same
    /// index as the prefabs. They are destroyed and rebuilt on each wave.
    /// </summary>
    private List<GameObject> m_EnemyNowWaveAtkEffList;       // 実体化させるためのもの
    private List<GameObject[]> m_EnemyCrtAtkEffList;        // クリティカルエフェクトは配列化

    // PvP用
    private StoryChara[] m_PvPEnemyCharaObjList;                        // チャラ実体
    private Sprite[] m_PvPEnemyCharaThumSprList;                        // バトルに使用するチャラの顔画像
    private Sprite[] m_PvPEnemyCardSprList;
    private Sprite[] m_PvPEnemyCardStandSprList;                          // 通常カードスプライト
    private GameObject[] m_PvPEnemyCardSkillEffList;
    private GameObject[] m_PvPEnemyAtkEffList;                 // 攻撃エフェクトObjは動的確保
    private GameObject[] m_PvPEnemyCrtAtkEffList;              // クリティカルエフェクトは動的確保

    private Sprite[] m_BgSprList;

    private List<ulong> m_CharaResKeyList;
    private List<ulong> m_CharaCardResKeyList;
    private List<ulong> m_EnemyResKeyList;
    private List<ulong> m_EnemyThumResKeyList;
    private List<ulong> m_ResKeyList;

    private BattleChara m_NowActChara;

    /// <summary>
    /// Holds the resource-load coroutine so that ModeLoadResource, which runs every frame, starts
    /// it only once.
    /// </summary>
    private Coroutine m_Coroutine;
    /// <summary>
    /// Holds the running start animation. ModeStart starts a new one only while this is null, and
    /// it is cleared in ModeStartEnd.
    /// </summary>
    private Coroutine m_StartCoroutine;
    private Coroutine m_WinCoroutine;

    private bool m_IsHiSpeed;
    private bool m_IsSkip;

    private bool m_GoNextWaveBgFlag;
    private bool m_GoNextWaveTextFlag;
    private bool m_GoNextWaveMovePlayerFlag;

    private bool resultInitEnd;
    private bool resultInit;

    /// <summary>
    /// Frame step scaled by the battle's speed factor. With a rate of 2 it returns twice
    /// FlickSettings.Update. Without a singleton instance it returns the unscaled value.
    /// </summary>
    public static float masterDeltaTime
    {
        get
        {
            if (BattleManager.IsInitialized)
            {
                return FlickSettings.Update * BattleManager.Instance.masterTimeRate;
            }
            return FlickSettings.Update;
        }
    }

    /// <summary>
    /// Returns 1 when no BattleManager instance exists, so callers can always multiply by it.
    /// </summary>
    public static float masterTimeScale
    {
        get
        {
            if (BattleManager.IsInitialized)
            {
                return BattleManager.Instance.masterTimeRate;
            }
            return 1f;
        }
    }

    public bool IsSkip
    {
        get { return m_IsSkip; }
    }

    public float masterTimeRate
    {
        get { return m_masterTimeRate; }
        set { m_masterTimeRate = value; }
    }

    /// <summary>
    /// Returns the entry at the current log index. Like any List indexer, it throws once the index
    /// reaches m_Battle_log.Count.
    /// </summary>
    public BattleActionData GetBattleLog
    {
        get { return m_Battle_log[m_NowBattleLogCount]; }
    }

    public BattleMoveEffect RootActionObj
    {
        get { return m_RootActionObj; }
    }
    public BattleMoveEffect PlayerRootActionObj
    {
        get { return m_PlayerRootActionObj; }
    }
    public BattleMoveEffect EnemyRootActionObj
    {
        get { return m_EnemyRootActionObj; }
    }

    public uint RecoveryPoint
    {
        get { return m_battleData.RecoveryPoint; }
    }
    public uint MaxRecoveryPoint
    {
        get { return m_battleData.MaxRecoveryPoint; }
    }

    public List<RewardPresentEntry> GetRewardData
    {
        get { return m_GetRewardData; }
    }

    public BattleUI BattleUIObj
    {
        get { return m_BattleUIMgr; }
    }

    public BattleCharaManager GetPlayerCharaManager
    {
        get { return m_BtPlayerManager; }
    }

    public BattleCharaManager GetEnemyCharaManager
    {
        get { return m_BtEnemyManager; }
    }


    /// <summary>
    /// IsInitialized is read before base.Awake so that Init runs only on the Awake that turns this
    /// object into the singleton instance, and not on a later duplicate.
    /// </summary>
    void Awake()
    {
        bool isInitialize = IsInitialized;
        base.Awake();
        if (isInitialize == false && IsInitialized)
        {
            Init();
        }
    }

    void Update()
    {

        BattleUpdate();
    }

    /// <summary>
    /// Puts every counter and flag back to its start value and gives each resource container zero
    /// length. The load and create modes fill them later.
    /// </summary>
    private void Init()
    {
        m_BtPlayerManager = null;
        m_BtEnemyManager = null;
        m_NowTurn = 0;
        m_NowWaveNum = 0;
        m_NowBattleLogCount = 0;
        masterTimeRate = 1f;
        m_ModeState = BattlePhase.Start;
        m_BattleType = BattleType.StageBattle;
        m_ResultData = null;
        m_IsHiSpeed = false;
        m_IsSkip = false;
        // The battle menu stays inactive until ModeStartEnd turns it on.
        m_BattleMenu.ChangeActive(false);
        m_Battle_log = null;

        ChangeBattleMode(BattleState.Init);

        //リソースのロード用
        m_CharaResKeyList = new List<ulong>();
        m_CharaCardResKeyList = new List<ulong>();
        m_EnemyResKeyList = new List<ulong>();
        m_EnemyThumResKeyList = new List<ulong>();
        m_ResKeyList = new List<ulong>();

        //キャラクターリソース
        m_CharaObjList = new StoryChara[0];       //キャラオブジェクト
        m_CharaThumSprList = new Sprite[0];      //キャラオブジェクト用スプライト
        m_CharaCardSprList = new Sprite[0];     //キャラオブジェクト用スプライト
        m_CardStandSprList = new Sprite[0];      //カードスプライト
        m_CharaAtkEffList = new GameObject[0];    //ヒットエフェクトリソース
        m_CharaCrtAtkEffList = new GameObject[0]; //会心ヒットエフェクトリソース
        m_CharaCardSkillEffList = new GameObject[0]; //スキル入力時のエフェクトリソース

        //敵キャラクターリソース
        m_EnemySprList = new List<Sprite[]>();
        m_EnemyThumSprList = new List<Sprite[]>();
        m_EnemyNowWaveAtkEffList = new List<GameObject>();


        //PvP用敵のリソース
        m_PvPEnemyCharaObjList = new StoryChara[0];
        m_PvPEnemyCharaThumSprList = new Sprite[0];
        m_PvPEnemyCardSkillEffList = new GameObject[0];
        m_PvPEnemyAtkEffList = new GameObject[0];
        m_PvPEnemyCrtAtkEffList = new GameObject[0];
        m_PvPEnemyCardStandSprList = new Sprite[0];
        m_PvPEnemyCardSprList = new Sprite[0];


        //回復禁止
        m_RejectHealCountList = new int[BattleConfig.s_READONLY_CHARA_MAX - 1];

        //背景
        m_BgSprList = new Sprite[0];

        //報酬
        m_GetRewardData = new List<RewardPresentEntry>();
    }

    /// <summary>
    /// While the battle menu is open, the whole state machine stops. No mode handler runs, so the
    /// battle is paused.
    /// </summary>
    private void BattleUpdate()
    {
        if (m_BattleMenu.IsActiveMenu())
        {
            return;
        }

        // When skip is off, one mode handler runs per frame. When it is on, the loop calls the
        // current mode's handler again in the same frame, so handlers that switch modes at once
        // can carry the battle through several modes in one Update.
        do
        {
            switch (m_BattleMode)
            {
                case BattleState.Init:
                    ModeInit();
                    break;
                case BattleState.LoadResource:
                    ModeLoadResource();
                    break;
                case BattleState.CreateResourceFirst:
                    ModeCreateResourceFirst();
                    break;
                case BattleState.CreateRessourceEveryTime:
                    ModeCrateRessourceEveryTime();
                    break;
                case BattleState.Start:
                    ModeStart();
                    break;
                case BattleState.MainLoop:
                    ModeMainLoop();
                    break;
                case BattleState.Win:
                    ModeWin();
                    break;
                case BattleState.Lose:
                    ModeLose();
                    break;
                case BattleState.Continue:
                    ModeContinue();
                    break;
                case BattleState.GoNextWave:
                    ModeGoNextWave();
                    break;
                case BattleState.Result:
                    ModeResult();
                    break;
                case BattleState.ReleaseResource:
                    ModeReleaseResource();
                    break;
                case BattleState.Coop:
                    ModeCoopMenu();
                    break;
                case BattleState.Wait:
                    ModeWait();
                    break;
                default:
                    break;
            }
        } while (m_IsSkip);
    }

    //////////////////////////////////////////////////
    // ここから通信完了後の処理
    public void InitBattleData(BattleStageData _databattle, uint areaID, BattleType _battletype)
    {
        // ModeInit does nothing until this method sets m_battleData, so it must be called before
        // the battle can leave Init.
        m_battleData = _databattle;
        m_BattleType = _battletype;
        m_AreaId = areaID;

        m_BtPlayerManager = new BattlePlayerManager();
        // Stage and Coop battles both use BattleEnemyManager, which ModeCrateRessourceEveryTime
        // later casts to. PvP uses BattlePvPEnemyManager. Any other type leaves the enemy manager
        // as it was, which is null after Init.
        if (m_BattleType == BattleType.StageBattle)
        {
            m_BtEnemyManager = new BattleEnemyManager();
        }
        else if (m_BattleType == BattleType.PvPBattle)
        {
            m_BtEnemyManager = new BattlePvPEnemyManager();
        }
        else if (m_BattleType == BattleType.CoopBattle)
        {
            m_BtEnemyManager = new BattleEnemyManager();
        }
        m_BattleMenu.Init(this, m_BattleType);
    }

    /// <summary>
    /// Loads a finished result and switches to Result without playing any battle. m_BattleMode is
    /// set directly inside the APIResult callback instead of through ChangeBattleMode.
    /// </summary>
    public void InitBattleResultData(RaidQuestResponse _dataResult, BattleType _battletype)
    {
        m_ResultData = _dataResult;
        m_BattleType = _battletype;

        APIResult(BattleConfig.BattleResultType.Win, () =>
        {
            m_BattleMode = BattleState.Result;
        });
    }

    /// <summary>
    /// Replaces the current wave's log from the first entry of the new data's turn onward. Example:
    /// the current turns are [1,1,2,2,3] and the new wave 0 starts at turn 2. FindIndex returns 2,
    /// so 3 entries (indexes 2 to 4) are removed and the new logs are appended.
    /// </summary>
    public void ReloadBattleData(BattleStageData _newBattleData)
    {
        var targetTurn = _newBattleData.Waves[0].wave_logs[0].BattleTurn;
        int notWaitRoomUpdateIndex = m_battleData.Waves[m_NowWaveNum].wave_logs.FindIndex(_data => _data.BattleTurn == targetTurn);
        int waveLogCount = m_battleData.Waves[m_NowWaveNum].wave_logs.Count - notWaitRoomUpdateIndex;

        //現在の待機中バトルデータを差し替え
        m_battleData.Waves[m_NowWaveNum].wave_logs.RemoveRange(notWaitRoomUpdateIndex, waveLogCount);
        m_battleData.Waves[m_NowWaveNum].wave_logs.AddRange(_newBattleData.Waves[0].wave_logs);
        m_battleData.RecoveryPoint = _newBattleData.RecoveryPoint;
        m_battleData.MaxRecoveryPoint = _newBattleData.MaxRecoveryPoint;
        m_battleData.Waves[m_NowWaveNum].boss_message = _newBattleData.Waves[0].boss_message;

        //次回以降のバトルを更新
        int nextWaveIndex = m_NowWaveNum + 1;
        int newBattelIndex = 1;
        // Later waves are overwritten one for one from the new data starting at its index 1. The
        // new data therefore needs at least as many waves after its first as remain after the
        // current wave.
        while (nextWaveIndex < m_battleData.Waves.Count)
        {
            m_battleData.Waves[nextWaveIndex] = _newBattleData.Waves[newBattelIndex];
            nextWaveIndex++;
            newBattelIndex++;
        }

        // Points m_Battle_log at the current wave's log again, then pushes the HP values of the
        // entry at the unchanged log index to both sides.
        m_Battle_log = m_battleData.Waves[m_NowWaveNum].wave_logs;
        m_BattleUIMgr.SetHealPoint(m_battleData.RecoveryPoint, m_battleData.MaxRecoveryPoint);

        m_BtPlayerManager.SetAllCharaHPCalcState(m_Battle_log[m_NowBattleLogCount].UserHps);
        m_BtEnemyManager.SetAllCharaHPCalcState(m_Battle_log[m_NowBattleLogCount].EnemyHps);

        m_battleData.ListUpdate();
    }
    //通信完了後の処理
    //////////////////////////////////////////////////

    //////////////////////////////////////////////////
    // モード処理
    private void ModeInit()
    {
        // Waits, one frame at a time, for InitBattleData to supply the stage data.
        if (m_battleData == null)
            return;

        m_NowWaveNum = 0;
        m_BattleUIMgr.Init(RecoveryPoint, MaxRecoveryPoint);
        // The story voice set is reinstalled only when the check for the battle voice file fails.
        // Otherwise the voices already loaded are kept.
        if (SoundManager.CheckVoiceFileName(string.Format("ElnotecBV_{0}", "00")) == false)
        {
            //ストーリーボイスセット
            SoundManager.UninstallStoryVoice();
            SoundManager.InstallStoryVoice(string.Format("ElnotecBV_{0}", "00"), null);
        }
        SoundManager.SetVolume();
        //BGMを再生
        SoundManager.PlayBGM(m_battleData.Waves[0].bgm_name);
        // The back key opens the battle menu; the lock holds it until the battle starts.
        InputManager.BackKeyEventPush(m_BattleMenu.OnMenu);
        InputManager.BackKeyEventLock(true);

        ChangeBattleMode(BattleState.LoadResource);
    }

    private void ModeLoadResource()
    {
        if (m_Coroutine == null)
        {
            m_Coroutine = StartCoroutine(_ModeLoadResource());
        }
    }

    private void ModeCreateResourceFirst()
    {
        // Switches to Wait first, then to CreateRessourceEveryTime at the end, after the
        // characters and header exist.
        ChangeBattleMode(BattleState.Wait);

        m_WaveEndObj.Initialize(null);

        //  背景
        m_BGCtr.Init(m_BgSprList[0]);
        // 味方
        List<BattleChara> players = new List<BattleChara>();

        // Player slot i uses index i in every character resource array and in the player position
        // table. FirstWaveUnits must not have more entries than those arrays.
        for (int i = 0; i < m_battleData.FirstWaveUnits.Count; i++)
        {
            CardStatusResponse allyData = m_battleData.FirstWaveUnits[i];
            BattlePlayer player = BattleDataFactory.Instance.CreateBattlePlayerObj(BattleConfig.s_READONLY_TEST_PLAYER_CHARA_POSITION[i]);
            player.Init(allyData, m_CharaObjList[i], null, m_CharaThumSprList[i], m_CharaAtkEffList[i], m_CharaCrtAtkEffList[i], m_CharaCardSkillEffList[i], m_CardStandSprList[i]);
            players.Add(player);
        }

        m_BtPlayerManager.Init(players);
        m_NowActChara = m_BtPlayerManager.GetBattleChara(0);

        if (m_BattleType == BattleType.StageBattle || m_BattleType == BattleType.CoopBattle)
        {
            // 敵
            List<BattleChara> enemys = new List<BattleChara>();

            // For Stage and Coop battles, a fixed number of blank enemies (s_READONLY_CHARA_MAX)
            // is created once. ModeCrateRessourceEveryTime fills in each wave's enemy data through
            // UpdateData.
            for (int i = 0; i < BattleConfig.s_READONLY_CHARA_MAX; i++)
            {
                BattleEnemy enemy = BattleDataFactory.Instance.CreateBattleEnemyObj(BattleConfig.s_READONLY_TEST_ENEMY_CHARA_POSITION[i]);
                enemy.Init(null, null, null, null, null);
                enemys.Add(enemy);
            }

            m_BtEnemyManager.Init(enemys);
        }
        else if (m_BattleType == BattleType.PvPBattle)
        {
            List<BattleChara> enemys = new List<BattleChara>();

            // PvP enemies are built once from the first wave's enemy cards, using the PvP resource
            // arrays at the same index.
            for (int i = 0; i < m_battleData.Waves[0].enemy_cards.Count; i++)
            {
                CardStatusResponse enemyData = m_battleData.Waves[0].enemy_cards[i];
                BattlePvPEnemy enemy = BattleDataFactory.Instance.CreateBattlePvPEnemyObj(BattleConfig.s_READONLY_TEST_ENEMY_CHARA_POSITION[i]);
                enemy.Init(enemyData, m_PvPEnemyCharaObjList[i], m_PvPEnemyCardSprList[i], m_PvPEnemyCharaThumSprList[i], m_PvPEnemyAtkEffList[i], m_PvPEnemyCrtAtkEffList[i], m_PvPEnemyCardSkillEffList[i], m_PvPEnemyCardStandSprList[i]);
                enemys.Add(enemy);
            }

            m_BtEnemyManager.Init(enemys);
        }

        string warBossNameText = string.Empty;
        int maxWaveCount = 0;
        int waveNo = 0;
        switch (m_BattleType)
        {
            case BattleType.StageBattle:
                // If the area has no master record, the header shows an empty boss name and wave
                // number 1. The total wave count still comes from the first wave's wave_num.
                AreaMaster mstArea = MasterTable<AreaMaster>.Lookup(m_AreaId.ToString());
                if (mstArea != null)
                {
                    warBossNameText = mstArea.boss_name;
                    waveNo = mstArea.wave_no;
                }
                else
                {
                    warBossNameText = string.Empty;
                    waveNo = 1;
                }
                maxWaveCount = (int)m_battleData.Waves[0].wave_num;
                break;
            case BattleType.PvPBattle:
                warBossNameText = m_battleData.EnemyUserName;
                maxWaveCount = 1;
                waveNo = 1;
                break;
            case BattleType.CoopBattle:
                warBossNameText = TextLocalizer.GetText(TextKeys.Battle, "_レイドボス戦");
                maxWaveCount = 1;
                waveNo = 1;
                break;
            default:
                break;
        }
        m_BattleUIMgr.SetEenemyArmyInfo(warBossNameText, maxWaveCount, waveNo);

        ChangeBattleMode(BattleState.CreateRessourceEveryTime);
    }

    /// <summary>
    /// Runs at the start of every wave. It points the log at the new wave, resets the enemy manager
    /// and rebuilds the enemy effects before the start animation.
    /// </summary>
    private void ModeCrateRessourceEveryTime()
    {
        m_Battle_log = m_battleData.Waves[m_NowWaveNum].wave_logs;
        m_BtEnemyManager.Reset();

        // When wave_lots_id is 3, enemy data is not refreshed, and ModeMainLoop later goes
        // straight to Win for such a wave.
        if (m_battleData.Waves[m_NowWaveNum].wave_lots_id != 3u)
        {

            if (m_BattleType == BattleType.StageBattle || m_BattleType == BattleType.CoopBattle)
            {


                //敵をアニメーションさせるプレイしていないのがあったら破棄
                if (m_EnemyNowWaveAtkEffList.Count != 0)
                {
                    // Destroys the previous wave's effect copies, starting from the end, before
                    // the list is cleared.
                    for (int i = m_EnemyNowWaveAtkEffList.Count - 1; i >= 0; i--)
                    {
                        Destroy(m_EnemyNowWaveAtkEffList[i]);
                    }
                    m_EnemyNowWaveAtkEffList.Clear();
                }
                //アニメーション用インスタンス生成
                for (int i = 0; i < m_EnemyAtkEffList[m_NowWaveNum].Length; i++)
                {
                    GameObject effObj = null;
                    // A null prefab adds a null entry, so the effect list keeps the same indexes
                    // as the wave's enemy slots.
                    if (m_EnemyAtkEffList[m_NowWaveNum][i] != null)
                    {
                        effObj = Instantiate<GameObject>(m_EnemyAtkEffList[m_NowWaveNum][i]);
                        effObj.SetActive(false);
                    }
                    m_EnemyNowWaveAtkEffList.Add(effObj);
                }

                //敵の情報更新
                ((BattleEnemyManager)m_BtEnemyManager).UpdateData(m_battleData.Waves[m_NowWaveNum].enemies, m_EnemySprList[m_NowWaveNum], m_EnemyThumSprList[m_NowWaveNum], m_EnemyNowWaveAtkEffList, m_EnemyNowWaveAtkEffList);
            }
        }


        int waveNoNum = 0;
        //Wave数表示
        switch (m_BattleType)
        {
            // Only Stage battles show the wave's own wave_num. PvP and Coop always show 1.
            case BattleType.StageBattle:
                waveNoNum = (int)m_battleData.Waves[m_NowWaveNum].wave_num;
                break;
            case BattleType.PvPBattle:
                waveNoNum = 1;
                break;
            case BattleType.CoopBattle:
                waveNoNum = 1;
                break;
            default:
                break;
        }
        m_BattleUIMgr.SetNowWaveNo(waveNoNum);

        ////// BGMを再生
        SoundManager.PlayBGM(m_battleData.Waves[m_NowWaveNum].bgm_name);


        ChangeBattleMode(BattleState.Start);
    }

    private void ModeStart()
    {

        // In skip mode any running start animation is stopped, and the instant version runs and
        // finishes in this call.
        if (m_IsSkip == true)
        {
            if (m_StartCoroutine != null)
            {
                StopCoroutine(m_StartCoroutine);
                m_StartCoroutine = null;
            }

            _SkipModeStart(ModeStartEnd);
        }
        else
        {
            if (m_StartCoroutine == null)
            {
                // Only the first wave plays the opening slide-in before the wave's own start.
                // Later waves go straight to it.
                if (m_NowWaveNum == 0)
                {
                    m_StartCoroutine = StartCoroutine(DirectingFirstStart(FirstStartEnd));
                }
                else
                {
                    FirstStartEnd();
                }
            }
        }

    }

    /// <summary>
    /// Checks skip again because skip can be turned on while the opening animation is playing. In
    /// that case the instant wave start runs.
    /// </summary>
    private void FirstStartEnd()
    {
        if (m_IsSkip)
        {
            _SkipModeStart(ModeStartEnd);
        }
        else
        {
            m_StartCoroutine = StartCoroutine(_ModeStart(ModeStartEnd));
        }

    }

    private void ModeStartEnd()
    {
        //コルーチンのチェックだけにしてる。コルーチンないと固まる
        m_StartCoroutine = null;
        // Resets the phase so that the first MainLoop frame reads the current log entry.
        m_ModeState = BattlePhase.Start;
        // The battle has started: the menu button and the back key open the battle menu.
        m_BattleMenu.ChangeActive(true);
        InputManager.BackKeyEventLock(false);
        ChangeBattleMode(BattleState.MainLoop);
    }

    /// <summary>
    /// Stops the start animation and moves the UI straight to its main position. It does nothing if
    /// no start animation is stored.
    /// </summary>
    private void EndStartMove()
    {
        if (m_StartCoroutine != null)
        {
            StopCoroutine(m_StartCoroutine);

            m_BattleUIMgr.SetMainPosition();
        }
    }

    private bool WaitSkipCheck()
    {
        return m_IsSkip;
    }

    /// <summary>
    /// Each UI call takes a callback that increments a counter. The loop ends once the player
    /// slide-in has reported back and at least one of the two enemy callbacks has fired.
    /// </summary>
    private IEnumerator DirectingFirstStart(Action endCallback)
    {
        int playerIndex = 0;
        int enemyIndex = 0;

        m_BattleUIMgr.isStartMode = true;

        //スライド・フェードイン
        m_BattleUIMgr.InitMove();
        m_BattleUIMgr.FadeInEnemy(() =>
        {
            enemyIndex++;
        }, m_IsSkip, 0f);

        m_BattleUIMgr.SlideInPlayer(() =>
        {
            playerIndex++;
        }, m_IsSkip);

        m_BattleUIMgr.SlideInEnemy(() =>
        {
            enemyIndex++;
        }, m_IsSkip);



        while (playerIndex < 1 || enemyIndex < 1)
        {
            yield return null;
        }

        //演出が完全に終わってからUIが動くようにする
        //演出終わってからUIを上げきる
        //演出始めてからほぼ（タッチするまで）は横に動いている状態
        m_BattleUIMgr.isStartMode = true;
        // isStartMode is cleared only when the enemy UI move-out finishes. endCallback runs at
        // once, without waiting for the move-outs.
        m_BattleUIMgr.MoveOutPlayerUI();
        m_BattleUIMgr.MoveOutEnemyUI(() =>
        {
            m_BattleUIMgr.isStartMode = false;
        });


        endCallback();
    }
    /// <summary>
    /// Picks the wave's appearance animation and waits for it to finish. An unknown wave_lots_id
    /// only logs an error, and endCallback is still called, so the battle goes on.
    /// </summary>
    private IEnumerator _ModeStart(Action endCallback)
    {
        //バトル用の敵発生演出
        switch (m_BattleType)
        {
            case BattleType.StageBattle:
            case BattleType.CoopBattle:
                switch ((BattleConfig.WaveKind)(int)m_battleData.Waves[m_NowWaveNum].wave_lots_id)
                {
                    case BattleConfig.WaveKind.Zako:
                        yield return StartCoroutine(DirectingEnemyAppearZako());
                        break;
                    case BattleConfig.WaveKind.Boss:
                        yield return StartCoroutine(DirectingEnemyAppearBoss());
                        break;
                    case BattleConfig.WaveKind.ItemOnly:
                        yield return StartCoroutine(DirectingGetItemOnly());
                        break;
                    default:
                        DebugLog.LogError("lotsID error");
                        break;
                }
                break;
            case BattleType.PvPBattle:
                yield return StartCoroutine(DirectiongPvPStart());
                break;
            default:
                break;
        }

        endCallback();
    }

    /// <summary>
    /// Same dispatch as _ModeStart, but with the instant animations, so endCallback runs before
    /// this method returns.
    /// </summary>
    private void _SkipModeStart(Action endCallback)
    {
        if (m_BattleType == BattleType.StageBattle || m_BattleType == BattleType.CoopBattle)
        {
            switch ((BattleConfig.WaveKind)(int)m_battleData.Waves[m_NowWaveNum].wave_lots_id)
            {
                case BattleConfig.WaveKind.Zako:
                    SkipDirectingEnemyAppearZako();
                    break;
                case BattleConfig.WaveKind.Boss:
                    SkipDirectingEnemyAppearBoss();
                    break;
                case BattleConfig.WaveKind.ItemOnly:
                    SkipDirectingGetItemOnly();
                    break;
                default:
                    DebugLog.LogError("lotsID error");
                    break;
            }
        }
        else if (m_BattleType == BattleType.PvPBattle)
        {
            SkipDirectiongPvPStart();
        }
        endCallback();
    }

    /// <summary>
    /// ユニットスキル演出
    /// </summary>
    private void DirectingUnitSkill(List<CardStatusResponse> cardList, List<PlayerDataResponse> unitSkillDataList, Sprite[] charaCardSprList, Action endCallback)
    {
        int num = 0;
        float[] positionList = new float[BattleConfig.s_READONLY_UNITSKILL_MAX_NUM];
        uint[] charaIdList = new uint[BattleConfig.s_READONLY_UNITSKILL_MAX_NUM];

        for (int i = 0; i < BattleConfig.s_READONLY_UNITSKILL_MAX_NUM; i++)
        {
            if (cardList[i] != null)
            {
                num++;

                positionList[i] = cardList[i].CardMasterData.eye_pos;
                charaIdList[i] = cardList[i].UnitMasterData.mst_chara_id;
            }
            else
            {
                positionList[i] = 0;
                charaIdList[i] = 0;
            }
        }

        // StartCutIn receives the data under these key strings, so renaming a key changes what it
        // finds under that name.
        Hashtable table = new Hashtable();

        //カードリスト
        table.Add("num", num);
        table.Add("charaCardList", charaCardSprList);
        table.Add("unitskillDaraList", unitSkillDataList);
        table.Add("eyePosList", positionList);
        table.Add("mstCharaIdList", charaIdList);

        BattleCutInManager.Instance.StartCutIn(BattleCutInManager.CutInType.UnitSkill, table, endCallback);
    }

    /// <summary>
    /// バトルの敵発生演出・雑魚のとき
    /// </summary>
    /// <returns>The directing enemy appear zako.</returns>
    private IEnumerator DirectingEnemyAppearZako()
    {
        int enemyIndex = 0;


        // If the wave has unit-skill cards, that cut-in plays first, and the enemy animation waits
        // until its callback sets endDirecting.
        if (m_battleData.Waves[m_NowWaveNum].cards.Count > 0)
        {
            bool endDirecting = false;

            DirectingUnitSkill(m_battleData.Waves[m_NowWaveNum].cards, m_battleData.Waves[m_NowWaveNum].unit_skill, m_CharaCardSprList, () =>
            {
                endDirecting = true;


            });

            while (endDirecting == false)
            {
                yield return null;
            }
        }


        m_BattleUIMgr.isStartMode = true;

        //スライド・フェードイン
        m_BattleUIMgr.InitMove();
        m_BattleUIMgr.FadeInEnemy(() =>
        {
            enemyIndex++;
        }, m_IsSkip, 0f);

        m_BattleUIMgr.SlideInEnemy(() =>
        {
            enemyIndex++;
        }, m_IsSkip);

        m_BattleUIMgr.SetEnemyInitPos();



        // Waits for either enemy callback, the fade-in or the slide-in, whichever fires first.
        while (enemyIndex < 1)
        {
            yield return null;
        }

        //演出が完全に終わってからUIが動くようにする
        //演出終わってからUIを上げきる
        //演出始めてからほぼ（タッチするまで）は横に動いている状態
        m_BattleUIMgr.isStartMode = true;
        // The coroutine ends right after starting the move-outs. isStartMode is cleared later by
        // the enemy UI move-out callback.
        m_BattleUIMgr.MoveOutPlayerUI();
        m_BattleUIMgr.MoveOutEnemyUI(() =>
        {
            m_BattleUIMgr.isStartMode = false;
        });

    }

    /// <summary>
    /// Instant version of the normal-wave start. The UI calls get the skip flag, and the slide-in
    /// and move-outs get null callbacks.
    /// </summary>
    private void SkipDirectingEnemyAppearZako()
    {
        m_BattleUIMgr.InitMove();

        m_BattleUIMgr.FadeInEnemy(() =>
        {
            //何も行わない
        }, m_IsSkip, 0f);

        m_BattleUIMgr.SlideInEnemy(null, m_IsSkip);

        m_BattleUIMgr.InitMove();
        m_BattleUIMgr.MoveOutPlayerUI(null, m_IsSkip);
        m_BattleUIMgr.MoveOutEnemyUI(null, m_IsSkip);
    }

    /// <summary>
    /// バトルの敵発生演出・ボスの時
    /// </summary>
    /// <returns>The directing enemy appear boss.</returns>
    private IEnumerator DirectingEnemyAppearBoss()
    {
        int enemyIndex = 0;


        if (m_battleData.Waves[m_NowWaveNum].cards.Count > 0)
        {
            bool endDirecting = false;

            DirectingUnitSkill(m_battleData.Waves[m_NowWaveNum].cards, m_battleData.Waves[m_NowWaveNum].unit_skill, m_CharaCardSprList, () =>
            {
                endDirecting = true;
            });

            while (endDirecting == false)
            {
                yield return null;
            }
        }


        m_BattleUIMgr.isStartMode = true;

        //スライド・フェードイン
        m_BattleUIMgr.InitMove();

        m_BattleUIMgr.FadeInEnemy(() =>
        {
            enemyIndex++;
        }, m_IsSkip, 0f);

        m_BattleUIMgr.SlideInOriginEnemy(() =>
        {
            enemyIndex++;
        }, m_IsSkip);

        m_BattleUIMgr.SetEnemyInitPos();


        while (enemyIndex < 1)
        {
            yield return null;
        }

        //演出が完全に終わってからUIが動くようにする
        //演出終わってからUIを上げきる
        //演出始めてからほぼ（タッチするまで）は横に動いている状態
        m_BattleUIMgr.isStartMode = true;

        m_BattleUIMgr.MoveOutPlayerUI();
        yield return new WaitForSeconds(1f);
        m_BattleUIMgr.isStartMode = false;
    }

    /// <summary>
    /// Instant version of the boss start. As in the animated version, the enemy UI does not move
    /// out.
    /// </summary>
    private void SkipDirectingEnemyAppearBoss()
    {
        m_BattleUIMgr.InitMove();

        m_BattleUIMgr.FadeInEnemy(() =>
        {
            //何も行わない
        }, m_IsSkip, 0f);

        m_BattleUIMgr.SlideInOriginEnemy(null, m_IsSkip);
        m_BattleUIMgr.MoveOutPlayerUI(null, m_IsSkip);
    }

    /// <summary>
    /// バトルの敵発生演出　アイテムドロップの時
    /// </summary>
    /// <returns>The directing get item only.</returns>
    private IEnumerator DirectingGetItemOnly()
    {
        yield return null;

    }

    private void SkipDirectingGetItemOnly()
    {

    }

    //PvP用演出
    private IEnumerator DirectiongPvPStart()
    {
        int playerIndex = 0;
        int enemyIndex = 0;

        // Both slide-in callbacks check this flag, so InitMove runs only for whichever callback
        // fires first.
        bool nextModeUIInitOneTimeFlag = false;

        m_BattleUIMgr.isStartMode = true;

        //スライド・フェードイン
        m_BattleUIMgr.InitMove();

        m_BattleUIMgr.InitMove();

        m_BattleUIMgr.FadeInEnemy(() =>
        {
            enemyIndex++;
        }, m_IsSkip, 0f);

        m_BattleUIMgr.SlideInPlayer(() =>
        {
            playerIndex++;
            if (!nextModeUIInitOneTimeFlag)
            {
                nextModeUIInitOneTimeFlag = true; //二回来るけど一回だけ
                m_BattleUIMgr.InitMove();
            }

        }, m_IsSkip);

        m_BattleUIMgr.SlideInEnemy(() =>
        {
            enemyIndex++;

            if (!nextModeUIInitOneTimeFlag)
            {
                nextModeUIInitOneTimeFlag = true; //二回来るけど一回だけ
                m_BattleUIMgr.InitMove();
            }

        }, m_IsSkip);

        // Waits until both the player and the enemy slide-ins have reported back.
        while (playerIndex < 1 || enemyIndex < 1)
        {
            yield return null;
        }

        //演出が完全に終わってからUIが動くようにする
        //演出終わってからUIを上げきる
        //演出始めてからほぼ（タッチするまで）は横に動いている状態


        m_BattleUIMgr.isStartMode = true;

        m_BattleUIMgr.MoveOutPlayerUI();
        m_BattleUIMgr.MoveOutEnemyUI(() =>
        {
            m_BattleUIMgr.isStartMode = false;
        });

    }

    /// <summary>
    /// Instant PvP start. It calls InitMove again before the move-outs, so they begin from a reset
    /// state.
    /// </summary>
    void SkipDirectiongPvPStart()
    {
        m_BattleUIMgr.InitMove();

        m_BattleUIMgr.InitMove();
        m_BattleUIMgr.FadeInEnemy(() =>
        {
            //何も行わない
        }, m_IsSkip, 0f);

        m_BattleUIMgr.SlideInPlayer(null, m_IsSkip);
        m_BattleUIMgr.SlideInEnemy(null, m_IsSkip);

        m_BattleUIMgr.InitMove();
        m_BattleUIMgr.MoveOutPlayerUI(null, m_IsSkip);
        m_BattleUIMgr.MoveOutEnemyUI(null, m_IsSkip);
    }

    /// <summary>
    /// Runs the log one entry at a time. Start reads the entry, Wait lasts while Battle() plays it,
    /// and End moves the index forward. Something outside this method has to set the phase from
    /// Wait to End when skip is off.
    /// </summary>
    private void ModeMainLoop()
    {
        if (m_ModeState == BattlePhase.Start)
        {
            // When wave_lots_id is 3, the wave counts as won without reading any log entries.
            if (m_battleData.Waves[m_NowWaveNum].wave_lots_id == 3u)
            {
                m_ModeState = BattlePhase.Start;
                ChangeBattleMode(BattleState.Win);
                return;
            }

            // After the last entry, the loop stays in Start and returns here every frame until the
            // mode changes.
            if (m_Battle_log.Count <= m_NowBattleLogCount)
            {
                //ログがなかったらそのまま返す 通常では通らないはず
                return;
            }

            // The entry's AnnihilationType decides the step. Alive plays the action, PlayerDead
            // goes to Lose and EnemyDead goes to Win. The phase goes back to Start for the next
            // battle mode.
            switch ((BattleConfig.BattleLogResult)(int)m_Battle_log[m_NowBattleLogCount].AnnihilationType)
            {
                case BattleConfig.BattleLogResult.Alive:

                    m_ModeState = BattlePhase.Wait;
                    Battle();
                    break;
                case BattleConfig.BattleLogResult.PlayerDead:
                    m_ModeState = BattlePhase.Start;
                    ChangeBattleMode(BattleState.Lose);
                    break;
                case BattleConfig.BattleLogResult.EnemyDead:
                    m_ModeState = BattlePhase.Start;
                    ChangeBattleMode(BattleState.Win);
                    break;
                default:
                    break;
            }
        }
        else if (m_ModeState == BattlePhase.End)
        {
            m_NowBattleLogCount++;

            if (m_NowBattleLogCount < m_Battle_log.Count)
            {
                // Example: with turns [1,1,2], moving from index 1 to 2 increments m_NowTurn, but
                // moving from 0 to 1 does not.
                if (m_Battle_log[m_NowBattleLogCount].BattleTurn != m_Battle_log[m_NowBattleLogCount - 1].BattleTurn)
                {
                    m_NowTurn++;
                }
            }
            m_ModeState = BattlePhase.Start;
        }
        else if (m_ModeState == BattlePhase.Wait && m_IsSkip == true)
        {
            // In skip mode the entry's final HP values are applied at once and the phase jumps to
            // End, so the entry counts as done without waiting for its animation.
            m_BtPlayerManager.SetAllCharaHPCalcState(m_Battle_log[m_NowBattleLogCount].UserHps);
            m_BtEnemyManager.SetAllCharaHPCalcState(m_Battle_log[m_NowBattleLogCount].EnemyHps);
            m_ModeState = BattlePhase.End;
        }
    }
}
