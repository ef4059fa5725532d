/*
 * Samples managed-heap size and gen-0 collection count on every OnGUI call, and refreshes an FPS
 * value from Update. When the debug view is enabled, it builds one line per stat chosen by
 * DebugManager flags and draws the text over a box sized from the line count. CheckMemory runs
 * before drawing, so the figures shown come from the same call.
 */
using UnityEngine;
using System.Text;
using UnityEngine.Profiling;

public class DebugProfileStats : MonoBehaviour
{
	/// <summary>
	/// The large negative start lets the first CheckMemory pass the 0.3 check unless NBJFDCGNDJH is
	/// below about -9998.7.
	/// </summary>
	float lastAllocCheckTime = -9999;
	const int kInKB = 1024;
	const int kInMB = 1024 * 1024;
	int lineCount;

	long usedMem = 0;
	long maxUsedMem = 0;

	float collectionTimeBegin;

	private int _gcCount;
	private float gcIntervalTime;
	private float _gdDelta;
	private long allocRate;
	private long prevMem;

	void CheckMemory() {
		// Only generation-0 collections are counted, and gcIntervalTime is measured between the
		// calls that noticed a change, not between the collections themselves.
		int count = System.GC.CollectionCount(0);
		if(_gcCount != count) {
			_gcCount = count;
			gcIntervalTime = FlickSettings.NBJFDCGNDJH - collectionTimeBegin;
			collectionTimeBegin = FlickSettings.NBJFDCGNDJH;
			_gdDelta = FlickSettings.Update;
		}

		usedMem = System.GC.GetTotalMemory(false);
		if(usedMem > maxUsedMem) {
			maxUsedMem = usedMem;
		}

		// Every 0.3 units of NBJFDCGNDJH, allocRate becomes the growth since the previous sample:
		// 10 MB then 12 MB gives 2 MB. A shrink, such as after a collection, keeps the old rate.
		// Because prevMem starts at 0, the first sample reports the whole heap.
		if(FlickSettings.NBJFDCGNDJH - lastAllocCheckTime > 0.3f) {
			long allocDelta = usedMem - prevMem;
			prevMem = usedMem;

			lastAllocCheckTime = FlickSettings.NBJFDCGNDJH;

			if(allocDelta >= 0) {
				allocRate = allocDelta;
			}
		}
	}


	float updateTime;
	float fps;

	void UpdateFPS(bool force = false) {
		// This is a countdown, so fps is taken from a single FlickSettings.Update value and then
		// held for 0.5 units.
		updateTime -= FlickSettings.Update;

		if(force || updateTime <= 0) {
			fps = (1f / FlickSettings.Update);
			updateTime = 0.5f;
		}
	}

	#region Unity lifecycle
	void Start() {
		// Turning this off skips the layout pass, which works here because only absolute GUI.Box
		// and GUI.Label calls are used.
		useGUILayout = false;

		updateTime = 0;
		UpdateFPS(true);
	}

	void Update() {
		UpdateFPS();
	}

	void OnGUI() {
		// Runs even while the view is hidden, so maxUsedMem keeps tracking the peak.
		CheckMemory();

		if(EnableView()) {
			DrawMemoryStats();
		}
	}
	#endregion

	bool EnableView() {
		return DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispAll) && AppEnvironment.IsPlaying == true;
	}

	void DrawMemoryStats() {
		StringBuilder str = new StringBuilder();
		lineCount = 0;
		if(DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispFps)) {
			str.Append("FPS:" + fps.ToString("0.0")).AppendLine();
			lineCount++;
		}
		if(DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispMemory)) {
			str.Append("Used Mem:" + (usedMem / (float)kInMB).ToString("0.00") + " MB").AppendLine();
			lineCount++;
			str.Append("Max Used Mem:" + (maxUsedMem / (float)kInMB).ToString("0.00") + " MB").AppendLine();
			lineCount++;
			str.Append("Used Prog Heap:" + ((float)Profiler.usedHeapSize / kInMB).ToString("0.00") + " MB").AppendLine();
			lineCount++;
			str.Append("Mono Used:" + ((float)Profiler.GetMonoUsedSize() / kInMB).ToString("0.00") + " MB").AppendLine();
			lineCount++;
			str.Append("Mono Heap:" + ((float)Profiler.GetMonoHeapSize() / kInMB).ToString("0.00") + " MB").AppendLine();
			lineCount++;
			str.Append("Total Alloc Mem:" + ((float)Profiler.GetTotalAllocatedMemory() / kInMB).ToString("0.00") + " MB").AppendLine();
			lineCount++;
			str.Append("System Memory:" + SystemInfo.systemMemorySize.ToString() + " MB").AppendLine();
			lineCount++;
		}
		if(DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispSubMemory)) {
			str.Append("Total Reserved Mem:" + ((float)Profiler.GetTotalReservedMemory() / kInMB).ToString("0.00") + " MB").AppendLine();
			lineCount++;
			str.Append("Total Unused Res-Mem:" + ((float)Profiler.GetTotalUnusedReservedMemory() / kInMB).ToString("0.00") + " MB").AppendLine();
			lineCount++;
			str.Append("Graphic Memory:" + SystemInfo.graphicsMemorySize.ToString() + " MB").AppendLine();
			lineCount++;
		}
		if(DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispGC)) {
			str.Append("Allocation rate:" + (allocRate / (float)kInMB).ToString("0.00") + " MB").AppendLine();
			lineCount++;
			str.Append("Collection frequency:" + gcIntervalTime.ToString("0.00") + " s").AppendLine();
			lineCount++;
			str.Append("Last collect delta:" + _gdDelta.ToString("0.000") + " s (" + (1f / _gdDelta).ToString("0.0") + " fps)").AppendLine();
			lineCount++;
		}
		// This adds height to the box but appends no text.
		if(DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispBuildTime)) {
			lineCount++;
		}

		// Scales against a 960-pixel reference height, so a 1920-pixel screen gives guiRate 2 and
		// a 64-point font.
		float guiRate = Screen.height / 960f;

		GUIStyle style = new GUIStyle("label");
		style.fontSize = (int)(32 * guiRate);
		style.alignment = TextAnchor.UpperLeft;
		style.normal.textColor = Color.yellow;

		GUI.Box(new Rect(0, 0, Screen.width, (int)((style.fontSize + 2.5f) * lineCount)), string.Empty);

		string text;

		text = str.ToString();
		GUI.Label(new Rect(5, style.fontSize, Screen.width, Screen.height), text, style);
	}
}
