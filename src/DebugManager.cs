/*
 * Provides development-only debugging for a Unity singleton. A shared flag word gates forwarding
 * to Unity's Debug log methods. Static Draw...2D calls queue screen-space shapes, which
 * OnRenderObject draws with GL in pixel coordinates and then clears. An OnGUI console parses typed
 * "//d name args" lines and dispatches them to registered DebugCommand objects, which also get
 * per-frame Update and OnGUI callbacks. Most members carry [Conditional("CL_DEVELOP")], so calls
 * to them compile away unless that symbol is defined at the call site. Awake creates the lists and
 * material, and the static queueing methods check IsInitialized, so calls made before that are
 * dropped.
 */
using UnityEngine;
using System;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;

/// <summary>
/// Debug管理クラス
/// </summary>
public class DebugManager : SingletonMonoBehaviour<DebugManager>
{
    //--------------------------------------------------
    // enum定義
    //--------------------------------------------------

    /// <summary>
    /// デバッグ一覧
    /// </summary>
    public enum DebugFlags : int
    {
        /// <summary>
        /// Flags are single bits starting at 1 &lt;&lt; 1, so bit 0 is unused and values combine
        /// with bitwise OR.
        /// </summary>
        EnableDebug_None          = 0,         // デバッグ_なし
        EnableDebug_Log           = 1 << 1,    // デバッグ_普通のLog
        EnableDebug_LogWarning    = 1 << 2,    // デバッグ_Warning表示
        EnableDebug_LogError      = 1 << 3,    // デバッグ_Error表示
        EnableDebug_LogException  = 1 << 4,    // デバッグ_Exception表示
        EnableDebug_DrawLog       = 1 << 5,    // デバッグ_Log表示
        EnableDebug_CommandInput  = 1 << 6,    // デバッグ_コマンド入力
        EnableDebug_DispFps       = 1 << 7,    // デバッグ_Fps表示
        EnableDebug_DispMemory    = 1 << 8,    // デバッグ_メモリ表示
        EnableDebug_DispSubMemory = 1 << 9,    // デバッグ_使用量表示
        EnableDebug_DispGC        = 1 << 10,   // デバッグ_MonoGC/NativeGC表示
        EnableDebug_DispBuildTime = 1 << 11,   // デバッグ_ビルド時間表示
	
		/// <summary>
		/// Combined value 128+256+512+1024+2048 = 3968, covering the five on-screen display flags.
		/// </summary>
		EnableDebug_DispAll = EnableDebug_DispFps | EnableDebug_DispMemory | EnableDebug_DispSubMemory | EnableDebug_DispGC | EnableDebug_DispBuildTime,

		/// <summary>
		/// Combined value 2+4+8+16 = 30, covering all four Unity log forwarding paths.
		/// </summary>
		EnableDebug_LogAllOn = EnableDebug_Log | EnableDebug_LogWarning | EnableDebug_LogError | EnableDebug_LogException,
	}

    //--------------------------------------------------
    // メンバー変数宣言
    //--------------------------------------------------
    private const string DEVELOP_DEFINE = "CL_DEVELOP";                 // デバッグ定義シンボル
    /// <summary>
    /// Seeded from LogEntry.LogLimit.VALUE, which is 30 and so equals EnableDebug_LogAllOn. All
    /// four log kinds start enabled, while the draw-log, command-input and display flags start off.
    /// </summary>
    private static uint ms_DebugCheck = (uint)LogEntry.LogLimit.VALUE;  // デバッグフラグ
    private Material m_pMaterial;                                       // デバッグ描画マテリアル
    /// <summary>
    /// Registered console commands. The first entry also serves as the fallback when a typed name
    /// matches nothing. Null until Awake creates it.
    /// </summary>
    private List<DebugCommand> m_pDebugCommnad;                         // デバッグコマンド
    private List<LogEntry> m_pDrawLog;                                  // Log表示
    /// <summary>
    /// Shapes queued by the Draw...2D methods for the next OnRenderObject, which draws them and
    /// then empties the list.
    /// </summary>
    private List<DebugShape> m_pDrawData;                               // 表示情報取得
    private Vector2 m_Scroll = Vector2.zero;                            // コンソールログのスクロール値
    /// <summary>
    /// Starts with the console prefix and a trailing space, so a command name can be typed straight
    /// after it; DebugCommnad splits this on single spaces.
    /// </summary>
    private string m_InputString = "//d ";                              // コンソールに入力する文字列

    //--------------------------------------------------
    // コンソールメソッド
    //--------------------------------------------------
    #region コンソールメソッド
    public static bool IsDebugBuild { get { return Debug.isDebugBuild; } }

    /// <summary>
    /// デバッグ中か
    /// </summary>
    /// <param name="debug"></param>
    /// <returns></returns>
    public static bool IsEnableState(DebugFlags debug)
    {
        // Reads the static flag word rather than instance state, so it works before the singleton
        // exists.
        return NumberFormatter.Sense(ms_DebugCheck, (uint)debug);
    }

    /// <summary>
    /// デバッグ判定
    /// </summary>
    /// <param name="debug"></param>
    [Conditional("CL_DEVELOP")]
    public static void SetEnableState(DebugFlags debug)
    {
        // Changes the static word shared by every caller, so enabling a flag here affects all
        // later checks everywhere.
        NumberFormatter.On(ref ms_DebugCheck, (uint)debug);
    }

    /// <summary>
    /// デバッグ判定反転
    /// </summary>
    /// <param name="debug"></param>
    [Conditional("CL_DEVELOP")]
    public static void ResetEnableState(DebugFlags debug)
    {
        NumberFormatter.Off(ref ms_DebugCheck, (uint)debug);
    }

    /// <summary>
    /// Log表示
    /// </summary>
    /// <param name="str"></param>
    [Conditional("CL_DEVELOP")]
    public static void Log(string str)
    {
        // Both the CL_DEVELOP symbol and this flag must allow the call; without the symbol the
        // whole call, including evaluation of its argument, is removed at compile time.
        if(IsEnableState(DebugFlags.EnableDebug_Log) == false) return;

        Debug.Log(str);
    }

    /// <summary>
    /// Warning表示
    /// </summary>
    /// <param name="str"></param>
    [Conditional("CL_DEVELOP")]
    public static void LogWarning(string str)
    {
        if(IsEnableState(DebugFlags.EnableDebug_LogWarning) == false) return;

        Debug.LogWarning(str);
    }

    /// <summary>
    /// Error 表示
    /// </summary>
    /// <param name="str"></param>
    [Conditional("CL_DEVELOP")]
    public static void LogError(string str)
    {
        if(IsEnableState(DebugFlags.EnableDebug_LogError) == false) return;

        Debug.LogError(str);
    }

    /// <summary>
    /// Exception 表示
    /// </summary>
    /// <param name="e"></param>
    [Conditional("CL_DEVELOP")]
    public static void LogException(System.Exception e)
    {
        if(IsEnableState(DebugFlags.EnableDebug_LogException) == false) return;

        Debug.LogException(e);
    }

    /// <summary>
    /// Exception 表示
    /// </summary>
    /// <param name="e"></param>
    /// <param name="context"></param>
    [Conditional("CL_DEVELOP")]
    public static void LogException(System.Exception e, UnityEngine.Object context)
    {
        if(IsEnableState(DebugFlags.EnableDebug_LogException) == false) return;

        Debug.LogException(e, context);
    }

    /// <summary>
    /// 表示Logの追加
    /// </summary>
    /// <param name="color"></param>
    /// <param name="str"></param>
    [Conditional("CL_DEVELOP")]
    private static void AddDrawLog(Color color, string str)
    {
        // Returns quietly before Awake has created m_pDrawLog.
        if (!IsInitialized) return;

        // 最大数を超えたら古いものから消す
        if (Instance.m_pDrawLog.Count >= (int)LogEntry.LogLimit.VALUE)
        {
            // Drops the oldest entry so the list never exceeds 30: with 30 entries stored, adding
            // another first removes index 0.
            Instance.m_pDrawLog.RemoveAt(0);
        }

        string header = "[log] ";
        // The prefix is chosen by exact Color equality: red gives "[err] ", yellow "[war] ", green
        // "[Exception] ", and any other color keeps "[log] ".
        if (color == Color.red)
        {
            header = "[err] ";
        }
        else if (color == Color.yellow)
        {
            header = "[war] ";
        }
        else if (color == Color.green)
        {
            header = "[Exception] ";
        }
        str = header + str;
        Instance.m_pDrawLog.Add(new LogEntry(color, str));
    }

    /// <summary>
    /// 条件判定退避表示
    /// </summary>
    /// <param name="condition"></param>
    [Conditional("CL_DEVELOP")]
    public static void Assert(bool condition) { if(condition){} }

    /// <summary>
    /// 条件判定退避表示
    /// </summary>
    /// <param name="condition"></param>
    /// <param name="str"></param>
    [Conditional("CL_DEVELOP")]
    public static void AssertMsg(bool condition, string str) { if(condition){} }

    /// <summary>
    /// ブレーク
    /// </summary>
    [Conditional("CL_DEVELOP")]
    public static void Break(){Debug.Break();}

    /// <summary>
    /// ダイアログ表示
    /// </summary>
    /// <param name="title"></param>
    /// <param name="msg"></param>
    /// <param name="ok"></param>
    /// <param name="cancel"></param>
    /// <param name="flag"></param>
    [Conditional("UNITY_EDITOR")]    
    [Conditional("CL_DEVELOP")]
    public static void DisplayDialog(string title, string msg, string ok, string cancel, ref bool flag) { }

    /// <summary>
    /// コールバック付きダイアログ表示
    /// </summary>
    /// <param name="title"></param>
    /// <param name="msg"></param>
    /// <param name="ok"></param>
    /// <param name="button1"></param>
    /// <param name="button2"></param>
    /// <param name="flag"></param>
    [Conditional("UNITY_EDITOR")]            
    [Conditional("CL_DEVELOP")]
    public static void DisplayDialogComplex(string title, string msg, string ok, string button1, string button2, ref int flag) { }

    /// <summary>
    /// 線分の描画(2D)
    /// </summary>
    /// <param name='start'>始点の座標</param>
    /// <param name='end'>終点の座標</param>
    /// <param name='color'>色</param>
    [Conditional("CL_DEVELOP")]
    public static void DrawLine2D(Vector2 start, Vector2 end, Color color)
    {
        // Points are stored as given, without the centre-origin shift that DrawRect2D and
        // DrawCircle2D apply.
        if (IsInitialized)
        {
            DebugLine data = new DebugLine();
            data.ShapeColor = color;
            data.Point1 = new Vector3(start.x, start.y, 0);
            data.Point2 = new Vector3(end.x, end.y, 0);
            Instance.m_pDrawData.Add(data);
        }
    }

    /// <summary>
    /// 四角形描画(2D)
    /// </summary>
    /// <param name="start"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <param name="color"></param>
    [Conditional("CL_DEVELOP")]
    public static void DrawRect2D(Vector2 start, float width, float height, Color color)
    {
        if (IsInitialized)
        {
            // センタだので右上に
            start.x += Screen.width / 2;
            // Converts from a centre origin to pixels: on a 640x960 screen, start (100, 50)
            // becomes (420, 430). Screen.width / 2 is integer division, so an odd width rounds
            // down.
            start.y = -start.y + Screen.height / 2;
		
            // width and height are full sizes, so each corner lies half of each away from the
            // converted centre.
            float w = width / 2;
            float h = height / 2;
		
            DebugRect data = new DebugRect();
            data.ShapeColor = color;
            data.Point1				= new Vector3(start.x - w, start.y - h, 0);
            data.Point2				= new Vector3(start.x - w, start.y + h, 0);
            data.Point3 			= new Vector3(start.x + w, start.y + h, 0);
            data.Point4 			= new Vector3(start.x + w, start.y - h, 0);
            Instance.m_pDrawData.Add(data);
        }
    }

    /// <summary>
    /// 四角形描画ライン描画(2D)
    /// </summary>
    /// <param name="start"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <param name="color"></param>
    [Conditional("CL_DEVELOP")]
    public static void DrawLineRect2D(Vector2 start, float width, float height, Color color)
    {
        if (IsInitialized)
        {
            // センタだので右上に
            start.x += Screen.width / 2;
            // Same centre-to-pixel conversion as DrawRect2D; only the queued shape type differs.
            start.y = -start.y + Screen.height / 2;
			
            float w = width / 2;
            float h = height / 2;
			
            DebugRectOutline data = new DebugRectOutline();
            data.ShapeColor	= color;
            data.Point1		= new Vector3(start.x - w, start.y - h, 0);
            data.Point2		= new Vector3(start.x - w, start.y + h, 0);
            data.Point3 	= new Vector3(start.x + w, start.y + h, 0);
            data.Point4 	= new Vector3(start.x + w, start.y - h, 0);
            Instance.m_pDrawData.Add(data);
        }
    }
	
    /// <summary>
    /// 円形描画(2D)
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="radius"></param>
    /// <param name="color"></param>
    [Conditional("CL_DEVELOP")]
    public static void DrawCircle2D(Vector2 pos, float radius, Color color)
    {
        if (IsInitialized)
        {
            // >> 1 halves the non-negative screen size just like / 2. Radius is stored as given.
            pos.x += Screen.width >> 1;
            pos.y = -pos.y + (Screen.height >> 1);
			
            DebugCircle data = new DebugCircle();
            data.ShapeColor = color;
            data.Center = new Vector3(pos.x, pos.y, 0);
            data.Radius = radius;
            Instance.m_pDrawData.Add(data);
        }
    }
    /// <summary>
    /// 円形ライン描画
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="radius"></param>
    /// <param name="color"></param>
    [Conditional("CL_DEVELOP")]
    public static void DrawLineCircle2D(Vector2 pos, float radius, Color color)
    {
        if (IsInitialized)
        {
            pos.x += Screen.width >> 1;
            pos.y = -pos.y + (Screen.height >> 1);
			
            // Queues a CircleRenderer instead of a DebugCircle; position handling matches
            // DrawCircle2D.
            CircleRenderer data = new CircleRenderer();
            data.ShapeColor = color;
            data.Center = new Vector3(pos.x, pos.y, 0);
            data.Radius = radius;
            Instance.m_pDrawData.Add(data);
        }
    }

    /// <summary>
    /// コマンドを入れる
    /// </summary>
    /// <param name="command"></param>
    [Conditional("CL_DEVELOP")]
    public void EntryDebugCommand(DebugCommand command)
    {
		
        // Registration order decides which command sits at index 0 and so becomes the fallback in
        // DebugCommnad.
        m_pDebugCommnad.Add(command);
    }

    //--------------------------------------------------
    // デバッグコマンド
    //--------------------------------------------------

    /// <summary>
    /// ログ表示
    /// </summary>
    [Conditional("CL_DEVELOP")]
    private void DebugDrawLog()
    {
        if(IsEnableState(DebugFlags.EnableDebug_DrawLog) == false) return;

        StringBuilder buf = new StringBuilder(string.Empty);
        for (int i = 0; i < m_pDrawLog.Count; i++)
        {
            buf.Append((m_pDrawLog[i].LogText + "\n"));
        }
		
        // Layout is scaled from a 960-pixel-high reference. At height 960 the box is 300 high and
        // sits 60 above the bottom, spanning y 600 to 900 and leaving the bottom 60 for the
        // command row drawn in OnGUI.
        float rate = Screen.height / 960f;
        float boxs_height = 300f * rate;
        float boxs_offset = 60f * rate;
        // The 1500-high content rect is taller than the 300-high visible box, which gives the
        // scroll view room; m_Scroll keeps the position between GUI events.
        Rect viewrect 	= new Rect(0f, 0f, Screen.width, 1500f * rate);
        Rect scrollrect = new Rect(0f, Screen.height - boxs_height - boxs_offset, Screen.width, boxs_height);
		
        m_Scroll		= GUI.BeginScrollView(scrollrect, m_Scroll, viewrect);
		
        GUI.TextArea(viewrect, buf.ToString());
		
        GUI.EndScrollView();
    }
	
	
    /// <summary>
    /// RayCast(3D)
    /// </summary>
    /// <param name="start"></param>
    /// <param name="dir"></param>
    /// <param name="color"></param>
    /// <param name="duration"></param>
    /// <param name="depthTest"></param>
    [Conditional("CL_DEVELOP")]
    public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0, bool depthTest = true)
    {
        Debug.DrawRay(start, dir, color, duration, depthTest);
    }

    /// <summary>
    /// 線分描画(3D)
    /// </summary>
    /// <param name="start"></param>
    /// <param name="end"></param>
    /// <param name="color"></param>
    /// <param name="duration"></param>
    /// <param name="depthTest"></param>
    [Conditional("CL_DEVELOP")]
    public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0, bool depthTest = true)
    {
        Debug.DrawLine(start, end, color, duration, depthTest);
    }

    //--------------------------------------------------
    // 内部メソッド
    //--------------------------------------------------

    /// <summary>
    /// コマンド入力デバッグ
    /// </summary>
    [Conditional("CL_DEVELOP")]
    private void DebugCommnad()
    {
        // Example: "//d speed 3" splits into ["//d","speed","3"]. If "speed" names the command at
        // index 2, offset is 2 and that command receives ["3"]. Consecutive spaces produce empty
        // tokens.
        string[] str = m_InputString.Split(' ');
        if (str.Length < 2) return;
        if (str[0] != "//d") return;
		
        int index = -1;
        for(int i = 0; i < m_pDebugCommnad.Count; i++)
        {
            if(str[1] == m_pDebugCommnad[i].GetCommandName())
            {
                index = i;
                break;
            }
        }

        // An unmatched name selects the first registered command. Index 0 gets offset 1 whether it
        // matched or not, so the typed name token becomes its first argument.
        if(index == -1) {
            index = 0;
        }
			
        int offset    = (index == 0 ? 1 : 2);
        // When no tokens remain after the offset, no command is called, so a bare "//d name" for a
        // matched command does nothing.
        int arg_count =  str.Length - offset;

        // 引数はあるかな
        if(arg_count <= 0) {
		
        } else {
            // 先頭をメソッド
            string[] arg	= new string[arg_count];
            int offsetArg	= 0;
            for(int i = offset; i < str.Length; ++i) {
                arg[offsetArg] = str[i];
                ++offsetArg;
            }
		
            if(m_pDebugCommnad[index].CallDebugCommand(arg)) {
                // OK
                return;
            }
		
        }

    }
	
	
    [Conditional("CL_DEVELOP")]
    private void Start()
    {
    }
	
    /// <summary>
    /// GUI処理
    /// </summary>
    [Conditional("CL_DEVELOP")]
    private void OnGUI()
    {
        GUI.BeginGroup(new Rect(0,0,Screen.width, Screen.height));

        // Button and field sizes scale from a 640x960 reference: on 1280x1920 the button is 300
        // wide and both are 120 high.
        float buttonh = 60f * (Screen.height / 960f);
        float buttonw = 150f * (Screen.width / 640f);
        if(IsEnableState(DebugFlags.EnableDebug_CommandInput)) {
            // Enter counts on a Return KeyDown while the control named "DebugCommand" has focus.
            // That name is assigned just before the text field below, so the check relies on the
            // field drawn in earlier GUI passes.
            bool enter = false;
            // エンターを押すと決定
            if(Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return && GUI.GetNameOfFocusedControl() == "DebugCommand") {
                enter = true;
            }
		
            // Short-circuit: when Return already set enter, GUI.Button is not called, so the
            // button is not drawn in that GUI event.
            if ( enter == false && GUI.Button(new Rect(Screen.width - buttonw, Screen.height - buttonh, buttonw, buttonh), "Enter") ){
                enter = true;
            }
		
            if ( enter == true ) {
                // Runs on the text as it stood before this event's TextField update, since the
                // field is drawn after this block.
                DebugCommnad();
            }
        }
		
        if(IsEnableState(DebugFlags.EnableDebug_CommandInput))
        {
            GUI.SetNextControlName("DebugCommand");
            // Input is capped at 48 characters and fills the bottom row to the left of the Enter
            // button.
            m_InputString = GUI.TextField(new Rect(0, Screen.height - buttonh, Screen.width - buttonw, buttonh), m_InputString, 48);
        }

        GUI.EndGroup();
        // Commands get their GUI callback outside the full-screen group, on every OnGUI event,
        // which Unity raises several times per frame (layout, repaint, input).
        for(int i = 0; i < m_pDebugCommnad.Count; i++)
        {
            m_pDebugCommnad[i].OnGuiDebugCommmand();
        }
    }

    /// <summary>
    /// 更新処理
    /// </summary>
    [Conditional("CL_DEVELOP")]
    private void Update()
    {
        for(int i = 0; i < m_pDebugCommnad.Count; ++i)
        {
            // FlickSettings.Update is passed unchanged to every registered command each frame.
            m_pDebugCommnad[i].UpdateDebugCommand(FlickSettings.Update);
        }
    }
	
    /// <summary>
    /// デバッグ描画
    /// </summary>
    [Conditional("CL_DEVELOP")]
    private void OnRenderObject()
    {
        Material material = m_pMaterial;
		
        // Skips all GL state changes when nothing is queued.
        if(m_pDrawData.Count > 0) {
            material.SetPass(0);
            GL.PushMatrix();
            GL.LoadOrtho();
            // LoadPixelMatrix sets up pixel coordinates with (0,0) at the bottom-left, matching
            // the pixel values computed by the Draw...2D methods.
            GL.LoadPixelMatrix();
            GL.Viewport(new Rect(0,0,Screen.width,Screen.height));
			
            for(int i = 0; i < m_pDrawData.Count; ++i) {
                // Every queued shape is drawn with the same material pass, whatever its concrete
                // type.
                m_pDrawData[i].DrawFullCircle(material);
            }
			
            // Because the list is cleared here, each shape is drawn only once: callers must queue
            // shapes again every frame, and only the first OnRenderObject call after queuing sees
            // them.
            m_pDrawData.Clear();
			
            GL.PopMatrix();
			
        }
    }
	
    #endregion

    //--------------------------------------------------
    // コンストラクタ・デストラクタ
    //--------------------------------------------------
    #region コンストラクタ・デストラクタ

    private void Awake()
    {
        // Captured before base.Awake so the setup below runs only when IsInitialized turns from
        // false to true during this call.
        bool wasInitialized = IsInitialized;
		
        base.Awake();
        if (!wasInitialized && IsInitialized)
        {
            // 初期化
            DontDestroyOnLoad(this);
            // One white material is created here and shared by all shape drawing in
            // OnRenderObject.
            m_pMaterial = CreateNewMaterial(Color.white);
            m_pDrawLog = new List<LogEntry>();
            m_pDebugCommnad = new List<DebugCommand>();
            m_pDrawData = new List<DebugShape>();
			// DebugProfileStats is added to the same GameObject, so it shares that object's
			// lifetime, including surviving scene loads.
			gameObject.AddComponent<DebugProfileStats>();
        }
    }

    /// <summary>
    /// material生成
    /// </summary>
    /// <param name="con"></param>
    private Material CreateNewMaterial(Color con)
    {
        // The shader is looked up by name at runtime; Shader.Find returns null when that shader is
        // not included in the build.
        Material material = new Material( Shader.Find("Lines/Background"));
        // Sets the _Color property to the given color; Awake passes white.
        material.SetColor("_Color", con);
        return material;
    }


    #endregion

    //--------------------------------------------------
    // 構造体一覧
    //--------------------------------------------------
    #region 構造体宣言
    /// <summary>
    /// ログ退避いれぞ
    /// </summary>
    private class LogEntry
    {
        /// <summary>
        /// ログバッファ値一覧
        /// </summary>
        public enum LogLimit
        {
            /// <summary>
            /// Used both as the display-log cap in AddDrawLog and as the initial value of
            /// ms_DebugCheck.
            /// </summary>
            VALUE = 30,                         // 表示Log最大数
        }

        public Color LogColor { get; set; }		// 表示色
		public string LogText { get; set; }		// 表示

        // コンストラクタ
        public LogEntry(Color col, string s){
            LogColor = col;
            LogText  = s;
        }
    }
    #endregion
}
