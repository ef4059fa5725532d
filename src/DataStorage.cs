using System;
using System.Collections;

/// <summary>
/// File storage used by the client: thin calls into FileOperations with the text reader/writer.
/// Files are written in plain text (key -1 = no encryption).
/// </summary>
public static class DataStorage
{
    private const int PlainKey = -1;

    public static bool FileExists(string path) { return FileOperations.FileExists(path); }
    public static bool EFOIBODDCCE(string path) { return DirectoryExists(path); }
    public static bool ODBCJBMOJPM(string path) { return FileExists(path); }
    public static bool DeleteFile(string path) { return FileOperations.DeleteFile(path); }
    public static bool GBMDCDNAMLN(string path) { return DeleteDirectory(path); }
    public static bool OHOJBNAIPGC(string path) { return DeleteFile(path); }
    public static bool DirectoryExists(string path) { return FileOperations.DirectoryExists(path); }
    public static bool DeleteDirectory(string path) { return FileOperations.DeleteDirectory(path); }

    /// <summary>Lists the files of a directory into list.</summary>
    public static void GetFileNames(string dir, string pattern, ref ArrayList list, bool recursive) { FileOperations.CollectFiles(dir, pattern, ref list, recursive); }
    public static void OIGFMJFAMCM(string dir, string pattern, ref ArrayList list, bool recursive) { GetFileNames(dir, pattern, ref list, recursive); }
    public static void ReadList(string dir, string pattern, ref ArrayList list, bool recursive) { GetFileNames(dir, pattern, ref list, recursive); }
    public static void ReadArray(string dir, string pattern, ref ArrayList list, bool recursive) { GetFileNames(dir, pattern, ref list, recursive); }
    public static void LoadList(string dir, string pattern, ref ArrayList list, bool recursive) { GetFileNames(dir, pattern, ref list, recursive); }
    public static void BHNLCDJFNJH(string dir, string pattern, ref ArrayList list, bool recursive) { GetFileNames(dir, pattern, ref list, recursive); }

    /// <summary>Reads a text file.</summary>
    public static void JLAOKLGIMIN(string path, Action<FileOperations.IFileReader> onRead, Action<FileOperations.FileErrorCode> onError, Action onFinish, bool isAsync)
    {
        FileOperations.ReadFile<TextFileReader>(path, PlainKey, onRead, onError, onFinish, isAsync);
    }

    /// <summary>
    /// Writes a file on the calling thread (the directory is created first; an existing file is
    /// replaced). The file is written plain; the backup and replace flags select nothing here.
    /// </summary>
    public static void BKFKGGLHMGK(string path, Action<FileOperations.IFileWriter> onWrite, Action<FileOperations.FileErrorCode> onError, Action onFinish, bool writeFile, bool backupFlag, bool replaceFlag)
    {
        FileOperations.EnsureDirectory(System.IO.Path.GetDirectoryName(path));
        FileOperations.WriteFile<StreamTextWriter>(path, PlainKey, onWrite, onError, onFinish, false);
    }
}
