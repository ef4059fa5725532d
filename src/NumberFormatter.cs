/*
 * Stateless helpers for number text, file paths, hashing, parenting and uint bit flags. Many
 * public members only forward to one implementation (Format, GetNumber, CPCAOICKGIA, ComputeHash,
 * SetParent, On, Off, Sense), so changing that one changes the result for every alias.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Shared helpers: number text, save/download paths, request encoding and signing, parenting and bit flags.
/// </summary>
public static class NumberFormatter
{
    public const string ParamSeparator = "&";
    public const string KeyValueSeparator = "=";

    // ---- numbers ----
    public static string Format(object value) { return string.Format("{0:#,0}", value); }
    /// <summary>
    /// The #,0 pattern groups thousands with the current culture's separator and rounds away
    /// decimals: 1234567.6 gives "1,234,568" where the separator is a comma. A null value gives an
    /// empty string.
    /// </summary>
    public static string FormatNumber(object value) { return Format(value); }
    public static string NCLBKHLNDNG(object value) { return Format(value); }
    /// <summary>
    /// True only when the gap is strictly below epsilon. 1.0 and 1.05 with an epsilon of 0.1 pass,
    /// while an epsilon of 0 never passes.
    /// </summary>
    public static bool IFNNKIHHOFB(float a, float b, float epsilon) { return Math.Abs(a - b) < epsilon; }
    /// <summary>
    /// Null or empty input comes back unchanged. Otherwise the folders and the last extension are
    /// dropped, so "ui/icon.png" gives "icon" and "a.b.c" gives "a.b".
    /// </summary>
    public static string FormatAssetName(string name) { return string.IsNullOrEmpty(name) ? name : Path.GetFileNameWithoutExtension(name); }

    /// <summary>Platform code of this device (1 = iOS, 2 = Android), sent as deviceCode.</summary>
    public static int GetNumber() { return Application.platform == RuntimePlatform.IPhonePlayer ? 1 : 2; }
    public static int NPKFCPMNKGJ() { return GetNumber(); }

    // ---- paths ----
    public static string GetSaveFilePath(string fileName) { return Path.Combine(Application.persistentDataPath, fileName); }
    /// <summary>
    /// Path.Combine only builds the string and does not create the folder.
    /// </summary>
    public static string GetBackupFilePath(string fileName) { return Path.Combine(Application.persistentDataPath, "backup", fileName); }
    /// <summary>Root of the downloaded files (ends with '/').</summary>
    public static string CPCAOICKGIA() { return Application.persistentDataPath + "/download/"; }
    /// <summary>
    /// These four give the same download root, which always ends in a slash, so callers may append
    /// a name directly.
    /// </summary>
    public static string GetDataRootPath() { return CPCAOICKGIA(); }
    public static string GetDataPath() { return CPCAOICKGIA(); }
    public static string GetDownloadDirectoryPath() { return CPCAOICKGIA(); }
    public static string EAILKPIMPLM { get { return CPCAOICKGIA(); } }
    /// <summary>Creates a directory below the download root.</summary>
    public static void LCKANIMEICI(string directory) { FileOperations.EnsureDirectory(Path.Combine(CPCAOICKGIA(), directory)); }
    /// <summary>Save path of a downloaded file.</summary>
    public static string GHPOGNPGHLC(string fileName, string directory) { return Path.Combine(CPCAOICKGIA(), directory, fileName); }

    // ---- request encoding ----
    public static string Encode(string text) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)); }
    public static string ComputeHash(string text)
    {
        // SHA-256 of the UTF-8 bytes, returned as 64 lowercase hex characters.
        byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(text));
        return Convert.ToHexString(hash).ToLowerInvariant();
    }
    public static string CJMGPMOHCHE(string text) { return ComputeHash(text); }
    /// <summary>
    /// Transform applied to downloaded sound/movie bytes. The resource decoding is not rebuilt here:
    /// the bytes are handed on unchanged.
    /// </summary>
    public static byte[] FMPELEMMEPC(byte[] data) { return data; }

    // ---- parenting ----
    private static Transform ToTransform(UnityEngine.Object o)
    {
        if (o is Transform t) return t;
        if (o is GameObject g) return g.transform;
        // Accepts a Transform, a GameObject or any other Component. Anything else, including null,
        // yields null.
        return (o as Component)?.transform;
    }
    public static void SetParent(UnityEngine.Object parent, UnityEngine.Object child)
    {
        Transform c = ToTransform(child);
        // worldPositionStays is false and the local reset follows, so the child lands at the
        // parent's origin with no rotation and unit scale, whatever it had before. A null parent
        // puts it at the scene root.
        c.SetParent(ToTransform(parent), false);
        MPFFCEIEDFB(c);
    }
    public static void OFEPOMHCIBH(UnityEngine.Object parent, UnityEngine.Object child) { SetParent(parent, child); }
    public static void AddChild(UnityEngine.Object parent, UnityEngine.Object child) { SetParent(parent, child); }
    public static void AddChildWithMatrixReset(UnityEngine.Object parent, UnityEngine.Object child) { SetParent(parent, child); }
    public static void AttachChild(UnityEngine.Object parent, UnityEngine.Object child) { SetParent(parent, child); }
    public static void AttachObject(UnityEngine.Object parent, UnityEngine.Object child) { SetParent(parent, child); }
    public static void AttachToParent(UnityEngine.Object parent, UnityEngine.Object child) { SetParent(parent, child); }
    /// <summary>Resets local position, rotation and scale.</summary>
    public static void MPFFCEIEDFB(Transform t)
    {
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
    }

    // ---- bit flags ----
    public static void SetBits(ref uint flags, int mask) { On(ref flags, (uint)mask); }
    /// <summary>
    /// The int mask is cast to uint, so -1 becomes 0xFFFFFFFF and touches every bit.
    /// </summary>
    public static void ClearBits(ref uint flags, int mask) { Off(ref flags, (uint)mask); }
    /// <summary>
    /// With flags 0b0101 and mask 0b0011, On gives 0b0111 and Off gives 0b0100.
    /// </summary>
    public static void On(ref uint flags, uint mask) { flags |= mask; }
    public static void Off(ref uint flags, uint mask) { flags &= ~mask; }
    /// <summary>
    /// True if any bit of the mask is set, not only when all are. Flags 0b0100 with mask 0b0110 is
    /// true, and a zero mask is always false.
    /// </summary>
    public static bool Sense(uint flags, uint mask) { return (flags & mask) != 0; }
    public static void SetOn(ref uint flags, uint mask) { On(ref flags, mask); }
    public static void SetOff(ref uint flags, uint mask) { Off(ref flags, mask); }
    public static bool IsOn(uint flags, uint mask) { return Sense(flags, mask); }
    public static void GKKBNHMEEDM(ref uint flags, uint mask) { On(ref flags, mask); }
    public static bool OLHKDDMDOHH(uint flags, uint mask) { return Sense(flags, mask); }
}
