using UnityEngine;

/// <summary>Small helpers: angles and distances between screen points, and on/off flag conversions.</summary>
public static class AngleUtil
{
    /// <summary>Degrees to radians.</summary>
    public static float JNPJBLKGIAP(float degrees) { return degrees * Mathf.Deg2Rad; }
    /// <summary>Distance between two points.</summary>
    public static float OJPIHFOJOBI(Vector2 from, Vector2 to) { return Vector2.Distance(from, to); }
    /// <summary>Direction from one point to another in degrees (-180..180, 0 = right, 90 = up).</summary>
    public static float BBNPFNDAMEJ(Vector2 from, Vector2 to) { return (float)(System.Math.Atan2(to.y - from.y, to.x - from.x) * 180.0 / System.Math.PI); }

    /// <summary>A stored on/off flag (non-zero = on).</summary>
    public static bool ToBool(uint flag) { return flag != 0; }
    public static bool IsEnabled(uint flag) => ToBool(flag);
    public static bool IIAHLBPAONN(uint flag) => ToBool(flag);
    /// <summary>Slider value of an on/off switch (1 = on).</summary>
    public static float GetIsToOnOff(bool isOn) { return isOn ? 1f : 0f; }
}
