/*
 * Static helpers for file system work: reading and writing files through pluggable reader and
 * writer types with optional encryption, plus existence checks, deletion, moves, directory
 * creation and listing. WriteFile and ReadFile check the path, pack the path, key and three
 * callbacks into a five-slot array, and run the worker either on the calling thread or on a new
 * thread. The worker opens the file, wraps it with the shared crypto provider when the key is zero
 * or more, builds a T through its Stream constructor and hands it to the success callback.
 * Failures go to the error callback and LogPathError, and once a worker has started, the finish
 * callback runs on success or failure.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

public static class FileOperations
{
	/// <summary>
	/// Shared by every read and write worker, including those running at the same time on separate
	/// threads.
	/// </summary>
	private static ICryptoProvider stream = new TripleDesStreamFactory();

	// 途中ぬけ
	public static void WriteFile<T>( string path, int key, Action<IFileWriter> OnSuccess, Action<FileErrorCode> OnError, Action OnFinish, bool isAsync) where  T : IFileWriter
	{
		// Only the length is checked here; a missing file is expected because the worker creates
		// it. When this check fails, no callback runs except OnError, and OnFinish does not run.
		if (IsFilePathOverLength(path)) {
			if( OnError!=null ){
				OnError(FileErrorCode.FILE_PATH_IS_OVER_LENGTH);
			}
			return;
		}

		// ParameterizedThreadStart passes a single object, so the arguments travel as an array,
		// and the index order must match the casts in WriteFileAsync.
		object[] args = new object[5];
		args[0] = path;
		args[1] = key;
		args[2] = OnSuccess;
		args[3] = OnError;
		args[4] = OnFinish;
		if (isAsync)
		{
			Thread th = new Thread(new ParameterizedThreadStart (WriteFileAsync<T>));
			th.Start(args);
		}
		else
		{
			// Synchronous mode runs the worker on the caller's thread, so all callbacks run on
			// that thread before WriteFile returns.
			WriteFileAsync<T>(args);
		}

		return;
	}

	// 書き込みスレッド処理
	private static void WriteFileAsync<T>(object args) where T : IFileWriter
	{
		var argv = (object[] )args;
		var path = (string )argv[0];
		var key = (int )argv[1];
		var OnSuccess = (Action<IFileWriter> )argv[2];
		var OnError = (Action<FileErrorCode> )argv[3];
		var OnFinish = (Action )argv[4];

		Stream encryptStream = null;
		Stream fileStream = null;
		IFileWriter fileIO = null;
		try
		{
			// A bare file name gives an empty directory path, so nothing is created for it.
			var directoryPath = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty (directoryPath) && !Directory.Exists(directoryPath))
			{
				Directory.CreateDirectory (directoryPath);
			}

			// FileMode.Create truncates an existing file, so a failed write can leave it empty.
			fileStream = new FileStream( path, FileMode.Create, FileAccess.Write, FileShare.None, 8, true );
			// A key of zero or more turns encryption on; for example, -1 writes plain bytes. After
			// the swap, encryptStream holds the raw file stream and fileStream holds the
			// encrypting wrapper.
			if( 0<=key ){
				encryptStream = fileStream;
				fileStream = stream.CreateEncryptStream(encryptStream, key);
			}

			if( OnSuccess!=null ){
				// T needs a public constructor taking a Stream. Without one, GetConstructor
				// returns null, and the resulting exception is reported as OtherError.
				fileIO = (IFileWriter)typeof(T).GetConstructor(new Type[]{typeof(Stream)}).Invoke(new object[]{fileStream});
				OnSuccess(fileIO);
			}
		}
		catch (Exception e)
		{
			// Every exception maps to OtherError, including one thrown inside the OnSuccess
			// callback.
			if( OnError!=null ){
				OnError(FileErrorCode.OtherError);
			}

			LogPathError("Write", path, e );
		}
		finally
		{
			// Teardown goes from the outermost object to the innermost: the writer, then the
			// wrapper, then the raw file, so buffered data can flush before the file closes.
			if( fileIO!=null ){
				fileIO.Close4();
			}

			if (fileStream != null)
			{
				fileStream.Close();
			}
			if (encryptStream != null)
			{
				encryptStream.Close();
			}
			if( OnFinish!=null ){
				OnFinish();
			}
		}

	}

	// 途中ぬけ
	public static void ReadFile<T>( string path, int key, Action<IFileReader> OnSuccess, Action<FileErrorCode> OnError, Action OnFinish, bool isAsync) where  T : IFileReader
	{
		// Unlike WriteFile, reading also requires the file to exist. If it vanishes after this
		// check, the open fails in the worker and reports OtherError.
		var errorType=CheckFilePathError(path,"ReadFile");
		if (errorType!=FileErrorCode.NONE) {
			if( OnError!=null ){
				OnError(errorType);
			}
			return;
		}

		object[] args = new object[5];
		args[0] = path;
		args[1] = key;
		args[2] = OnSuccess;
		args[3] = OnError;
		args[4] = OnFinish;
		if (isAsync) {
			Thread th = new Thread(new ParameterizedThreadStart (ReadFileAsync<T>));
			th.Start(args);
		} else {
			ReadFileAsync<T>(args);
		}

		return;
	}

	// 読み込みスレッド処理
	private static void ReadFileAsync<T>(object args) where T : IFileReader
	{
		var argv = (object[] )args;
		var path = (string )argv[0];
		var key = (int )argv[1];
		var OnSuccess = (Action<IFileReader> )argv[2];
		var OnError = (Action<FileErrorCode> )argv[3];
		var OnFinish = (Action )argv[4];

		Stream encryptStream = null;
		Stream fileStream = null;
		IFileReader fileIO = null;

		try
		{
			// FileShare.Read lets other readers open the file at the same time but blocks writers.
			fileStream = new FileStream( path, FileMode.Open, FileAccess.Read, FileShare.Read, 8, true );
			if( 0<=key ){
				encryptStream = fileStream;
				// When the key is zero or more, the file is decrypted with the same key that
				// WriteFile used to encrypt it.
				fileStream = stream.CreateDecryptStream(encryptStream, key);
			}

			if( OnSuccess!=null ){
				fileIO = (IFileReader)typeof(T).GetConstructor(new Type[]{typeof(Stream)}).Invoke(new object[]{fileStream});
				OnSuccess(fileIO);
			}
		}
		catch (Exception e)
		{
			if( OnError!=null ){
				OnError(FileErrorCode.OtherError);
			}

			LogPathError("Read", path, e );
		}
		finally
		{
			if( fileIO!=null ){
				fileIO.Close6();
			}
			if (fileStream != null)
			{
				fileStream.Close();
			}
			if (encryptStream != null)
			{
				encryptStream.Close();
			}
			if( OnFinish!=null ){
				OnFinish();
			}
		}
	}

	// パス長チェック
	private static bool IsFilePathOverLength(string path)
	{
		// The limit is inclusive: a path of 256 characters passes, and one of 257 fails.
		if (path.Length > 256) {
			return true;
		}

		return false;
	}

	/// ファイルパスの実在チェック
	private static FileErrorCode CheckFilePathError(string path, string caller)
	{
		List<string> messageArray = new List<string>();
		var errorType = FileErrorCode.NONE;

		// durty fix
		if (IsFilePathOverLength(path)) {
			// Because of the else-if, an over-long path is not also checked for existence, so only
			// one message is logged.
			messageArray.Add("path.Length > 256");
			errorType = FileErrorCode.FILE_PATH_IS_OVER_LENGTH;
		}
		else if (!File.Exists(path))
		{
			messageArray.Add("File not Exists["+path+"]");
			errorType = FileErrorCode.FILE_NOT_FOUND;
		}

		if( messageArray.Count>0 ){
			LogPathError("CheckFilePathError", path, null, messageArray.ToArray());
		}

		return errorType;
	}

	/// ファイルを削除する
	public static bool DeleteFile(string path)
	{
		var messageArray = new List<string>();

		// durty fix
		if (IsFilePathOverLength(path)) {
			// Both checks run here independently, so an over-long missing path logs two messages
			// and still returns false.
			messageArray.Add("path.Length > 256");
		}
		if(!File.Exists(path))
		{
			messageArray.Add("File not Exists["+path+"]");
		}

		if( messageArray.Count>0 ){
			LogPathError("DeleteFile", path, null, messageArray.ToArray());
			return false;
		}

		try{
			// Any exception from the delete is logged, and false is returned in place of the
			// exception.
			File.Delete(path);
		}catch(Exception e){
			LogPathError("DeleteFile", path, e);
			return false;
		}
		return true;
	}

	/// ファイルを移動する
	public static void MoveFile(string srcPath, string destPath)
	{
		// A missing source is only logged; the caller gets no result or exception.
		if (!FileExists(srcPath) )
		{
			LogPathError("MoveFile", srcPath, null, new string[]{"File Not Found."});
			return;
		}
		if (FileExists(destPath))
		{
			// The existing destination is removed first because File.Move with two arguments
			// throws when the target exists. The result of DeleteFile is ignored, and exceptions
			// from File.Move reach the caller.
			DeleteFile(destPath);
		}
		File.Move(srcPath, destPath);
	}

	/// ファイルが存在するかチェック
	public static bool FileExists(string path)
	{
		if( !File.Exists(path) ){
			return false;
		}
		return true;
	}

	/// ディレクトリの中身の一覧取得
	public static void CollectFiles(string dirPath, string searchPattern, ref ArrayList list, bool isRecursive = false)
	{
		// Results are appended without clearing the list. The same pattern applies at every level,
		// and a directory's files come before those of its subdirectories.
		string[] files = Directory.GetFiles(dirPath, searchPattern);
		list.AddRange(files);

		if(isRecursive)
		{
			var directories = Directory.GetDirectories(dirPath);
			foreach (var directory in directories)	{
				CollectFiles(directory, searchPattern, ref list, isRecursive);
			}
		}
	}

	// ディレクトリが存在するかチェック
	public static bool DirectoryExists(string dirPath)
	{
		return Directory.Exists(dirPath);
	}

	// ディレクトリをつくる
	public static void EnsureDirectory(string dirPath)
	{
		if(!DirectoryExists(dirPath))
		{
			Directory.CreateDirectory(dirPath);
		}
	}

	/// フォルダを削除する
	public static bool DeleteDirectory(string path)
	{
		var messageArray = new List<string>();

		// durty fix
		if (IsFilePathOverLength(path)) {
			messageArray.Add("path.Length > 256");
		}
		if(!Directory.Exists(path))
		{
			messageArray.Add("Directory not Exists["+path+"]");
		}

		if( messageArray.Count>0 ){
			LogPathError( "DeleteDirectory", path, null, messageArray.ToArray() );
			return false;
		}

		try{
			// The true flag deletes all contents recursively.
			Directory.Delete(path, true);
		}catch(Exception e){
			LogPathError("DeleteDirectory", path, e);
			return false;
		}
		return true;
	}

	/// ファイルIOエラーをログ出力
	private static void LogPathError(string callerName, string path, Exception e, string[] messages=null)
	{
		// For example, a failed existence check produces "FileIO::ReadFile(path=a.txt)" followed
		// by one line per message.
		var message = string.Format("FileIO::{0}(path={1})", callerName, path);
		if (e != null)
		{
			message += "\n" + e.Message;
		}
		if (messages != null)
		{
			foreach (var str in messages)
			{
				message+= "\n" + str;
			}
		}
	}


	/// ファイルIO操作結果
	public enum FileErrorCode{
		/// <summary>
		/// NONE means the check found no problem.
		/// </summary>
		NONE,// 未設定
		FILE_NOT_FOUND,// ファイルなし
		FILE_PATH_IS_OVER_LENGTH,// パス文字列の長さが超過
		OtherError// その他
	};

	/// <summary>
	/// Implementations used with ReadFile need a public constructor taking a Stream.
	/// </summary>
	public interface IFileReader{
		bool		ReadBoolean();
		byte		ReadByte();
		byte[]		ReadBytes( int count );
		byte[]		ReadBytes();
		char		ReadChar();
		char[]		ReadChars( int count );
		decimal		ReadDecimal();
		double		ReadDouble();
		short		ReadInt16();
		int			ReadInt32();
		long		ReadInt64();
		sbyte		ReadSByte();
		float		ReadSingle();
		string		ReadLine();
		ushort		ReadUInt16();
		uint		ReadUInt32();
		ulong		ReadUInt64();
		string		ReadToEnd2();
		void		Close6();
		long		ReadPosition();
	};

	/// <summary>
	/// Implementations used with WriteFile need a public constructor taking a Stream.
	/// </summary>
	public interface IFileWriter{
		void Write24( bool val );
		void Write22( char val );
		void Write21( char[] chars );
		void Write23( byte[] buffer );
		void Write19( decimal val );
		void Write18( double val );
		void Write16( int val );
		void Write15( long val );
		void Write14( object val );
		void Write17( float val );
		void Write13( string val );
		void Write12( uint val );
		void Write11( ulong val );
		void WriteFormat( string format, object arg0 );
		void WriteFormat( string format, object[] arg );
		void Write20( char[] chars, int index, int count );
		void WriteFormat( string format, object arg0, object arg1 );
		void WriteFormat( string format, object arg0, object arg1, object arg2 );
		void Close4();
	}

	/// <summary>
	/// ReadFile and WriteFile only call the two stream factories, and only with a key of zero or
	/// more.
	/// </summary>
	public interface ICryptoProvider{
		CryptoStream CreateEncryptStream( Stream input, int key );
		CryptoStream CreateDecryptStream( Stream input, int key );
		SymmetricAlgorithm GetAlgorithm();
	}

}
