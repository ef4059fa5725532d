using UnityEngine;

/// <summary>
/// The game clock as the scripts read it: frame time, elapsed time, and the play-speed scale that
/// battle effects slow down, pause (0) and restore.
/// </summary>
public static class FlickSettings
{
    private static float scale = 1f;

    /// <summary>Seconds of the current frame.</summary>
    public static float Update { get { return Time.deltaTime; } }
    public static float IOGNGJJOANO { get { return Time.deltaTime; } }
    /// <summary>Seconds since start.</summary>
    public static float NBJFDCGNDJH { get { return Time.time; } }

    /// <summary>Play-speed scale (1 = normal, 0 = paused).</summary>
    public static float FIDOBAMOFHG { get { return scale; } set { scale = value; } }
    public static float Rate { get { return scale; } set { scale = value; } }
    public static float interval { get { return scale; } set { scale = value; } }
    public static float FlickScale { get { return scale; } set { scale = value; } }
    public static float FlickThreshold { get { return scale; } }
}
