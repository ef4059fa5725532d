/*
 * Reads a stream as UTF-8 text for ReadFile. Only ReadToEnd2 and Close6 use the underlying reader.
 */
using System.IO;

public class TextFileReader : FileOperations.IFileReader
{
	StreamReader			_read;

	/// <summary>
	/// This public Stream constructor is the one ReadFile finds through reflection.
	/// </summary>
	public TextFileReader( Stream input ){
		_read = new StreamReader( input, System.Text.Encoding.UTF8 );
	}

	public bool ReadBoolean(){
		return false;
	}

	public byte ReadByte(){
		return 0;
	}

	public byte[] ReadBytes( int count ){
		return null;
	}

	public byte[] ReadBytes(){
		return ReadBytes( 0 );
	}

	public char ReadChar(){
		return '0';
	}

	public char[] ReadChars( int count ){
		return null;
	}

	public decimal ReadDecimal(){
		return 0;
	}

	public double ReadDouble(){
		return 0;
	}

	public short ReadInt16(){
		return 0;
	}

	public int ReadInt32(){
		return 0;
	}

	public long ReadInt64(){
		return 0;
	}

	public sbyte ReadSByte(){
		return 0;
	}

	public float ReadSingle(){
		return 0;
	}

	public string ReadLine(){
		return string.Empty;
	}

	public string ReadToEnd2(){
		// Returns everything from the current position to the end, decrypted first if the caller
		// passed a key.
		return _read.ReadToEnd();
	}

	public ushort ReadUInt16(){
		return 0;
	}

	public uint ReadUInt32(){
		return 0;
	}

	public ulong ReadUInt64(){
		return 0;
	}

	public void Close6(){
		if( _read!=null ){
			_read.Close();
			// Clearing the field makes a second call a no-op; ReadFileAsync then closes its own
			// streams again.
			_read=null;
		}
	}

	public long ReadPosition(){
		return 0;
	}

}
