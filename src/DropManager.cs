/*
 * Wraps a System.IO.Stream in a BinaryReader or a BinaryWriter and exposes many thin methods, each
 * of which passes one primitive read or write to that wrapper; several differently named methods
 * do the same thing. The binary form carries no type tags, so values come back correctly only when
 * the reader's calls match the writer's calls in type and order. Strings carry a length prefix,
 * but char and byte arrays are written bare, so the reader must already know their counts. Each
 * class owns its wrapper, and any of its close methods disposes the wrapper together with the
 * stream and nulls the field.
 */
using UnityEngine;

/// <summary>
/// Holds one BinaryReader for its whole life. Every read advances the shared stream position, so
/// the order of calls across all these methods decides which bytes each one sees.
/// </summary>
public class BinaryValueReader : FileOperations.IFileReader
{
    /// <summary>
    /// Set once by the constructor and set to null by any close method. After that, every read
    /// method throws NullReferenceException.
    /// </summary>
    private System.IO.BinaryReader reader;

    /// <summary>
    /// Reads one character and consumes one or more bytes under UTF-8, the encoding the reader gets
    /// because the constructor passes none.
    /// </summary>
    public char ReadChar2()
    {
        return reader.ReadChar();
    }

    /// <summary>
    /// Reads eight little-endian bytes and throws EndOfStreamException if fewer remain.
    /// </summary>
    public ulong ReadUInt642()
    {
        return reader.ReadUInt64();
    }

    public double ReadDouble2()
    {
        return reader.ReadDouble();
    }

    public uint ReadUInt322()
    {
        return reader.ReadUInt32();
    }

    public ulong ReadUInt64_2()
    {
        return reader.ReadUInt64();
    }

    /// <summary>
    /// Goes through ReadString_12, so it reads a 7-bit encoded byte count followed by that many
    /// bytes. For example, "ab" takes three bytes: 0x02, then one byte for each character.
    /// </summary>
    public string ReadString()
    {
        return ReadString_12();
    }

    public uint ReadUInt32_2()
    {
        return reader.ReadUInt32();
    }

    public string ReadString_2()
    {
        return ReadString_18();
    }

    /// <summary>
    /// The BinaryReader was built without leaveOpen, so closing it also closes the caller's stream.
    /// The null check makes repeated calls, to this or any other close method, do nothing.
    /// </summary>
    public void Close6()
    {
        if (reader != null)
        {
            reader.Close();
            reader = null;
        }
    }

    public string ReadString_3()
    {
        return ReadString_18();
    }

    public char ReadChar_2()
    {
        return reader.ReadChar();
    }

    public uint ReadUInt32_3()
    {
        return reader.ReadUInt32();
    }

    public char ReadChar_3()
    {
        return reader.ReadChar();
    }

    /// <summary>
    /// Throws EndOfStreamException at the end of the stream rather than returning a sentinel value.
    /// </summary>
    public byte ReadByte2()
    {
        return reader.ReadByte();
    }

    public long ReadInt642()
    {
        return reader.ReadInt64();
    }

    public sbyte ReadSByte2()
    {
        return reader.ReadSByte();
    }

    public void CloseReader_2()
    {
        if (reader != null)
        {
            reader.Close();
            reader = null;
        }
    }

    /// <summary>
    /// Returns 1 without touching the stream, so the read position does not move.
    /// </summary>
    public long ConstantOneLong()
    {
        return 1L;
    }

    public long ReadInt64_2()
    {
        return reader.ReadInt64();
    }

    /// <summary>
    /// Asks for one byte. At the end of the stream the array is empty instead of an exception being
    /// thrown.
    /// </summary>
    public byte[] ReadBytes2()
    {
        return ReadBytes(1);
    }

    public long ConstantOneLong_2()
    {
        return 1L;
    }

    public byte ReadByte_2()
    {
        return reader.ReadByte();
    }

    public long ConstantZeroLong()
    {
        return 0L;
    }

    /// <summary>
    /// Consumes the 16 bytes that BinaryWriter.Write(decimal) produces.
    /// </summary>
    public decimal ReadDecimal2()
    {
        return reader.ReadDecimal();
    }

    public float ReadSingle()
    {
        return reader.ReadSingle();
    }

    public void CloseReader_3()
    {
        if (reader != null)
        {
            reader.Close();
            reader = null;
        }
    }

    public long ReadInt64_3()
    {
        return reader.ReadInt64();
    }

    public int ReadInt322()
    {
        return reader.ReadInt32();
    }

    public long ReadInt64_4()
    {
        return reader.ReadInt64();
    }

    /// <summary>
    /// A negative count throws ArgumentOutOfRangeException. The result can be shorter than count if
    /// the stream ends early, so callers that need every byte must check Length.
    /// </summary>
    public byte[] ReadBytes_10(int count)
    {
        return reader.ReadBytes(count);
    }

    public byte ReadByte_3()
    {
        return reader.ReadByte();
    }

    /// <summary>
    /// Reads one byte, and any nonzero value gives true.
    /// </summary>
    public bool ReadBoolean2()
    {
        return reader.ReadBoolean();
    }

    public string ReadString_4()
    {
        return reader.ReadString();
    }

    public float ReadSingle_2()
    {
        return reader.ReadSingle();
    }

    public ulong ReadUInt64_3()
    {
        return reader.ReadUInt64();
    }

    public string ReadString_5()
    {
        return reader.ReadString();
    }

    public string ReadString_6()
    {
        return ReadString_12();
    }

    public long ReadInt64_5()
    {
        return reader.ReadInt64();
    }

    public bool ReadBoolean_2()
    {
        return reader.ReadBoolean();
    }

    /// <summary>
    /// Little-endian, so the bytes 0x34 0x12 give 0x1234.
    /// </summary>
    public ushort ReadUInt16()
    {
        return reader.ReadUInt16();
    }

    public ushort ReadUInt16_2()
    {
        return reader.ReadUInt16();
    }

    /// <summary>
    /// Reads one length-prefixed string, the same format as ReadString, and stops after its counted
    /// bytes. It does not look for a newline.
    /// </summary>
    public string ReadLine()
    {
        return reader.ReadString();
    }

    public void CloseReader_4()
    {
        if (reader != null)
        {
            reader.Close();
            reader = null;
        }
    }

    public byte[] ReadBytes_2()
    {
        return ReadBytes(1);
    }

    public bool ReadBoolean_3()
    {
        return reader.ReadBoolean();
    }

    public void CloseReader_5()
    {
        if (reader != null)
        {
            reader.Close();
            reader = null;
        }
    }

    public ulong ReadUInt64()
    {
        return reader.ReadUInt64();
    }

    public float ReadSingle_3()
    {
        return reader.ReadSingle();
    }

    /// <summary>
    /// Decodes count characters, so the number of bytes consumed depends on the text. It pairs with
    /// the writer's char-array methods, which store no count.
    /// </summary>
    public char[] ReadChars2(int count)
    {
        return reader.ReadChars(count);
    }

    public string ReadString_8()
    {
        return reader.ReadString();
    }

    public ushort ReadUInt16_3()
    {
        return reader.ReadUInt16();
    }

    public byte[] ReadBytes_3()
    {
        return ReadBytes(1);
    }

    public string ReadString_9()
    {
        return reader.ReadString();
    }

    public decimal ReadDecimal_2()
    {
        return reader.ReadDecimal();
    }

    /// <summary>
    /// Reaches the stream through ReadString_4, which gives the same length-prefixed result.
    /// </summary>
    public string ReadString_10()
    {
        return ReadString_4();
    }

    public long ConstantZeroLong_2()
    {
        return 0L;
    }

    public string ReadString_11()
    {
        return reader.ReadString();
    }

    public string ReadString_12()
    {
        return reader.ReadString();
    }

    public ushort ReadUInt16_4()
    {
        return reader.ReadUInt16();
    }

    public char[] ReadChars_2(int count)
    {
        return reader.ReadChars(count);
    }

    public byte ReadByte_4()
    {
        return reader.ReadByte();
    }

    public char ReadChar_4()
    {
        return reader.ReadChar();
    }

    public double ReadDouble_2()
    {
        return reader.ReadDouble();
    }

    /// <summary>
    /// Reading starts at the stream's current position. The new BinaryReader takes charge of the
    /// stream, so closing this object closes it too.
    /// </summary>
    public BinaryValueReader(System.IO.Stream stream)
    {
        reader = new System.IO.BinaryReader(stream);
    }

    public int ReadInt32()
    {
        return reader.ReadInt32();
    }

    public char ReadChar_5()
    {
        return reader.ReadChar();
    }

    public byte ReadByte_5()
    {
        return reader.ReadByte();
    }

    public ushort ReadUInt16_5()
    {
        return reader.ReadUInt16();
    }

    public byte[] ReadBytes_4(int count)
    {
        return reader.ReadBytes(count);
    }

    public byte ReadByte_6()
    {
        return reader.ReadByte();
    }

    public uint ReadUInt32_4()
    {
        return reader.ReadUInt32();
    }

    public char[] ReadChars(int count)
    {
        return reader.ReadChars(count);
    }

    public bool ReadBoolean_4()
    {
        return reader.ReadBoolean();
    }

    public char ReadChar()
    {
        return reader.ReadChar();
    }

    /// <summary>
    /// Signed, so the bytes 0xFF 0xFF give -1.
    /// </summary>
    public short ReadInt162()
    {
        return reader.ReadInt16();
    }

    public void CloseReader_6()
    {
        if (reader != null)
        {
            reader.Close();
            reader = null;
        }
    }

    public uint ReadUInt32_5()
    {
        return reader.ReadUInt32();
    }

    /// <summary>
    /// Asks for zero bytes, which returns an empty array and leaves the position unchanged.
    /// </summary>
    public byte[] ReadBytesDefault()
    {
        return ReadBytes_10(0);
    }

    public string ReadString_13()
    {
        return ReadString_18();
    }

    public char[] ReadChars_4(int count)
    {
        return reader.ReadChars(count);
    }

    public int ReadInt32_3()
    {
        return reader.ReadInt32();
    }

    public int ReadInt32_4()
    {
        return reader.ReadInt32();
    }

    public float ReadSingle_4()
    {
        return reader.ReadSingle();
    }

    public ulong ReadUInt64_5()
    {
        return reader.ReadUInt64();
    }

    public string ReadString_14()
    {
        return reader.ReadString();
    }

    public ushort ReadUInt16_6()
    {
        return reader.ReadUInt16();
    }

    public ushort ReadUInt16_7()
    {
        return reader.ReadUInt16();
    }

    public bool ReadBoolean_5()
    {
        return reader.ReadBoolean();
    }

    public sbyte ReadSByte_2()
    {
        return reader.ReadSByte();
    }

    public char[] ReadChars_5(int count)
    {
        return reader.ReadChars(count);
    }

    public long ConstantOneLong_3()
    {
        return 1L;
    }

    public long ConstantOneLong_4()
    {
        return 1L;
    }

    public byte[] ReadBytes()
    {
        return ReadBytes(0);
    }

    public ulong ReadUInt64_6()
    {
        return reader.ReadUInt64();
    }

    public int ReadInt32_5()
    {
        return reader.ReadInt32();
    }

    public char[] ReadChars_6(int count)
    {
        return reader.ReadChars(count);
    }

    public float ReadSingle_5()
    {
        return reader.ReadSingle();
    }

    public sbyte ReadSByte_3()
    {
        return reader.ReadSByte();
    }

    public string ReadString_15()
    {
        return ReadString_14();
    }

    public uint ReadUInt32_6()
    {
        return reader.ReadUInt32();
    }

    public float ReadSingle_6()
    {
        return reader.ReadSingle();
    }

    public string ReadString_16()
    {
        return ReadString_11();
    }

    public float ReadSingle_7()
    {
        return reader.ReadSingle();
    }

    public float ReadSingle_8()
    {
        return reader.ReadSingle();
    }

    public ushort ReadUInt16_8()
    {
        return reader.ReadUInt16();
    }

    public byte ReadByte()
    {
        return reader.ReadByte();
    }

    /// <summary>
    /// Returns 0 without consulting the stream.
    /// </summary>
    public long ReadPosition()
    {
        return 0L;
    }

    public ulong ReadUInt64_7()
    {
        return reader.ReadUInt64();
    }

    public bool ReadBoolean()
    {
        return reader.ReadBoolean();
    }

    public byte[] ReadBytes_6()
    {
        return ReadBytes(0);
    }

    public char ReadChar_7()
    {
        return reader.ReadChar();
    }

    public char ReadChar_8()
    {
        return reader.ReadChar();
    }

    public short ReadInt16_2()
    {
        return reader.ReadInt16();
    }

    public byte ReadByte_8()
    {
        return reader.ReadByte();
    }

    public sbyte ReadSByte_4()
    {
        return reader.ReadSByte();
    }

    public long ReadInt64()
    {
        return reader.ReadInt64();
    }

    public ulong ReadUInt64_8()
    {
        return reader.ReadUInt64();
    }

    public string ReadString_17()
    {
        return reader.ReadString();
    }

    public sbyte ReadSByte()
    {
        return reader.ReadSByte();
    }

    public void CloseReader_7()
    {
        if (reader != null)
        {
            reader.Close();
            reader = null;
        }
    }

    public decimal ReadDecimal_3()
    {
        return reader.ReadDecimal();
    }

    public int ReadInt32_6()
    {
        return reader.ReadInt32();
    }

    public decimal ReadDecimal()
    {
        return reader.ReadDecimal();
    }

    public byte[] ReadBytes_7(int count)
    {
        return reader.ReadBytes(count);
    }

    public short ReadInt16()
    {
        return reader.ReadInt16();
    }

    public int ReadInt32_7()
    {
        return reader.ReadInt32();
    }

    public double ReadDouble()
    {
        return reader.ReadDouble();
    }

    public ushort ReadUInt16_9()
    {
        return reader.ReadUInt16();
    }

    public uint ReadUInt32()
    {
        return reader.ReadUInt32();
    }

    public byte[] ReadBytes_8()
    {
        return ReadBytes(1);
    }

    public void CloseReader_8()
    {
        if (reader != null)
        {
            reader.Close();
            reader = null;
        }
    }

    public ushort ReadUInt16_10()
    {
        return reader.ReadUInt16();
    }

    /// <summary>
    /// ReadString_2, ReadString_3 and ReadString_13 call this and add nothing of their own.
    /// </summary>
    public string ReadString_18()
    {
        return reader.ReadString();
    }

    /// <summary>
    /// Goes through ReadLine, so it returns a single length-prefixed string and leaves any later
    /// bytes unread.
    /// </summary>
    public string ReadToEnd2()
    {
        return ReadLine();
    }

    /// <summary>
    /// The parameterless ReadBytes methods call this with 0 or 1. For a count larger than what
    /// remains, it returns only the remaining bytes.
    /// </summary>
    public byte[] ReadBytes(int count)
    {
        return reader.ReadBytes(count);
    }

    public long ReadInt64_7()
    {
        return reader.ReadInt64();
    }

    public long ReadInt64_8()
    {
        return reader.ReadInt64();
    }
}

/// <summary>
/// Each method that has a body hands its value to one BinaryWriter.Write overload. The overload
/// picked by the parameter type sets how many bytes are written.
/// </summary>
public class BinaryValueWriter : FileOperations.IFileWriter
{
    /// <summary>
    /// Owned the same way as the reader's field: set by the constructor and set to null by the
    /// close methods.
    /// </summary>
    private System.IO.BinaryWriter writer;

    public void WriteFormattedTriple(string format, object arg0, object arg1) {}

    public void WriteFormat(string format, object arg0) {}

    /// <summary>
    /// Uses BinaryWriter's default UTF-8 encoding, which matches the reader's, so chars and strings
    /// decode the same way on both sides.
    /// </summary>
    public BinaryValueWriter(System.IO.Stream stream)
    {
        writer = new System.IO.BinaryWriter(stream);
    }

    public void WriteDoubleValue(double value)
    {
        writer.Write(value);
    }

    public void WriteFormattedArray(string format, object[] args) {}

    /// <summary>
    /// Flushes and closes the wrapped stream. The null check makes repeat calls to any close method
    /// do nothing.
    /// </summary>
    public void Close4()
    {
        if (writer != null)
        {
            writer.Close();
            writer = null;
        }
    }

    /// <summary>
    /// Writes the encoded characters with no count in front, so the reader must know the count to
    /// pass to ReadChars. A null array throws ArgumentNullException.
    /// </summary>
    public void WriteChars(char[] buffer)
    {
        writer.Write(buffer);
    }

    public void WriteUInt64(ulong value)
    {
        writer.Write(value);
    }

    public void WriteObject(object value) {}

    /// <summary>
    /// Writes a 7-bit encoded byte length and then the UTF-8 bytes. A 200-byte string takes the
    /// two-byte prefix 0xC8 0x01. A null string throws ArgumentNullException.
    /// </summary>
    public void WriteString(string value)
    {
        writer.Write(value);
    }

    public void WriteObject_2(object value) {}

    /// <summary>
    /// The int parameter selects Write(int), so four bytes are written whatever the value.
    /// </summary>
    public void Write16(int value)
    {
        writer.Write(value);
    }

    public void CloseWriter_2()
    {
        if (writer != null)
        {
            writer.Close();
            writer = null;
        }
    }

    public void WriteChar(char value)
    {
        writer.Write(value);
    }

    public void WriteFormattedPair_2(string format, object arg0) {}

    public void Write18(double value)
    {
        writer.Write(value);
    }

    public void WriteString_2(string value)
    {
        writer.Write(value);
    }

    public void WriteChar_2(char value)
    {
        writer.Write(value);
    }

    public void WriteFormattedTriple_2(string format, object arg0, object arg1) {}

    /// <summary>
    /// Writes one byte: 1 for true, 0 for false.
    /// </summary>
    public void Write24(bool value)
    {
        writer.Write(value);
    }

    public void WriteFormat(string format, object arg0, object arg1) {}

    public void WriteUInt32(uint value)
    {
        writer.Write(value);
    }

    public void Write13(string value)
    {
        writer.Write(value);
    }

    public void WriteUInt32_2(uint value)
    {
        writer.Write(value);
    }

    public void WriteChar_3(char value)
    {
        writer.Write(value);
    }

    public void WriteUInt32_3(uint value)
    {
        writer.Write(value);
    }

    public void WriteString_4(string value)
    {
        writer.Write(value);
    }

    /// <summary>
    /// Writes only the raw bytes with no length, so ReadBytes needs the count from somewhere else.
    /// </summary>
    public void WriteBytes(byte[] buffer)
    {
        writer.Write(buffer);
    }

    public void WriteFormat(string format, object arg0, object arg1, object arg2) {}

    public void WriteInt32_2(int value)
    {
        writer.Write(value);
    }

    public void WriteInt32_3(int value)
    {
        writer.Write(value);
    }

    public void WriteObject_3(object value) {}

    public void WriteFormattedTriple_4(string format, object arg0, object arg1) {}

    public void WriteFormattedTriple_5(string format, object arg0, object arg1) {}

    public void CloseWriter_3()
    {
        if (writer != null)
        {
            writer.Close();
            writer = null;
        }
    }

    public void Write21(char[] buffer)
    {
        writer.Write(buffer);
    }

    public void Write12(uint value)
    {
        writer.Write(value);
    }

    public void WriteUInt64_2(ulong value)
    {
        writer.Write(value);
    }

    public void CloseWriter_4()
    {
        if (writer != null)
        {
            writer.Close();
            writer = null;
        }
    }

    public void WriteFormattedQuad_2(string format, object arg0, object arg1, object arg2) {}

    /// <summary>
    /// Encodes buffer[index] through buffer[index + count - 1]. A range outside the array throws.
    /// </summary>
    public void WriteCharRange(char[] buffer, int index, int count)
    {
        writer.Write(buffer, index, count);
    }

    public void WriteDecimal(decimal value)
    {
        writer.Write(value);
    }

    public void WriteDouble_2(double value)
    {
        writer.Write(value);
    }

    public void WriteDecimal_2(decimal value)
    {
        writer.Write(value);
    }

    public void WriteDecimal_3(decimal value)
    {
        writer.Write(value);
    }

    public void WriteCharRange_2(char[] buffer, int index, int count)
    {
        writer.Write(buffer, index, count);
    }

    public void Write22(char value)
    {
        writer.Write(value);
    }

    public void WriteString_5(string value)
    {
        writer.Write(value);
    }

    public void WriteChars_3(char[] buffer)
    {
        writer.Write(buffer);
    }

    public void WriteBoolean_2(bool value)
    {
        writer.Write(value);
    }

    public void WriteBoolean_3(bool value)
    {
        writer.Write(value);
    }

    public void WriteString_6(string value)
    {
        writer.Write(value);
    }

    /// <summary>
    /// Eight little-endian bytes, so 1 becomes 0x01 followed by seven zero bytes.
    /// </summary>
    public void WriteInt64(long value)
    {
        writer.Write(value);
    }

    public void WriteBoolean_4(bool value)
    {
        writer.Write(value);
    }

    public void WriteFormat(string format, object[] args) {}

    public void WriteChar_5(char value)
    {
        writer.Write(value);
    }

    public void WriteInt32_4(int value)
    {
        writer.Write(value);
    }

    public void Write19(decimal value)
    {
        writer.Write(value);
    }

    public void WriteDecimal_5(decimal value)
    {
        writer.Write(value);
    }

    public void Write20(char[] buffer, int index, int count)
    {
        writer.Write(buffer, index, count);
    }

    public void Write14(object value) {}

    public void WriteChars_4(char[] buffer)
    {
        writer.Write(buffer);
    }

    public void WriteInt64_2(long value)
    {
        writer.Write(value);
    }

    public void WriteString_7(string value)
    {
        writer.Write(value);
    }

    public void WriteBytes_2(byte[] buffer)
    {
        writer.Write(buffer);
    }

    public void WriteBoolean_5(bool value)
    {
        writer.Write(value);
    }

    public void WriteBytes_3(byte[] buffer)
    {
        writer.Write(buffer);
    }

    public void Write23(byte[] buffer)
    {
        writer.Write(buffer);
    }

    public void WriteChar_6(char value)
    {
        writer.Write(value);
    }

    public void WriteDouble_3(double value)
    {
        writer.Write(value);
    }

    /// <summary>
    /// Writes four bytes. Reading them back with a double method would consume eight and shift
    /// every later value.
    /// </summary>
    public void Write17(float value)
    {
        writer.Write(value);
    }

    public void WriteObject_5(object value) {}

    /// <summary>
    /// The ulong overload writes eight bytes, while Write12 takes a uint and writes four. The
    /// parameter type, not the method name, sets the width.
    /// </summary>
    public void Write11(ulong value)
    {
        writer.Write(value);
    }

    public void WriteDouble_4(double value)
    {
        writer.Write(value);
    }

    public void Write15(long value)
    {
        writer.Write(value);
    }

    public void WriteString_8(string value)
    {
        writer.Write(value);
    }

    public void WriteString_9(string value)
    {
        writer.Write(value);
    }

    public void WriteDecimal_6(decimal value)
    {
        writer.Write(value);
    }

    public void WriteChars_5(char[] buffer)
    {
        writer.Write(buffer);
    }

    public void WriteFormattedPair_3(string format, object arg0) {}

    public void WriteSingle_2(float value)
    {
        writer.Write(value);
    }

    public void WriteUInt64_4(ulong value)
    {
        writer.Write(value);
    }

    public void WriteDecimal_7(decimal value)
    {
        writer.Write(value);
    }

    public void WriteChar_7(char value)
    {
        writer.Write(value);
    }

    /// <summary>
    /// As with WriteChars, no count is stored ahead of the characters.
    /// </summary>
    public void WriteChars_6(char[] buffer)
    {
        writer.Write(buffer);
    }
}
