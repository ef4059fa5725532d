/// <summary>
/// Writes text and raw bytes to a caller-supplied stream through one StreamWriter, which buffers
/// the text and encodes it as UTF-8 by default. Each typed write goes to the matching StreamWriter
/// overload, so values come out in text form, not binary. Raw byte writes skip the writer and go
/// straight to the stream, and Close4 ends the output.
/// </summary>
public class StreamTextWriter : FileOperations.IFileWriter
{
    private readonly System.IO.StreamWriter TextWriter;

    public StreamTextWriter(System.IO.Stream stream)
    {
        TextWriter = new System.IO.StreamWriter(stream);
    }

    public void Write24(bool value)
    {
        TextWriter.Write(value);
    }

    public void Write23(byte[] buffer)
    {
        // Pushes buffered text to the stream first; without this the raw bytes would land ahead of
        // text written earlier.
        TextWriter.Flush();
        TextWriter.BaseStream.Write(buffer, 0, buffer.Length);
    }

    public void Write22(char value)
    {
        TextWriter.Write(value);
    }

    public void Write21(char[] buffer)
    {
        TextWriter.Write(buffer);
    }

    public void Write20(char[] buffer, int index, int count)
    {
        TextWriter.Write(buffer, index, count);
    }

    public void Write19(decimal value)
    {
        TextWriter.Write(value);
    }

    public void Write18(double value)
    {
        TextWriter.Write(value);
    }

    public void Write17(float value)
    {
        TextWriter.Write(value);
    }

    public void Write16(int value)
    {
        TextWriter.Write(value);
    }

    public void Write15(long value)
    {
        TextWriter.Write(value);
    }

    public void Write14(object value)
    {
        TextWriter.Write(value);
    }

    public void Write13(string value)
    {
        TextWriter.Write(value);
    }

    public void WriteFormat(string format, object arg0)
    {
        TextWriter.Write(format, arg0);
    }

    public void WriteFormat(string format, object arg0, object arg1)
    {
        TextWriter.Write(format, arg0, arg1);
    }

    public void WriteFormat(string format, object arg0, object arg1, object arg2)
    {
        TextWriter.Write(format, arg0, arg1, arg2);
    }

    public void WriteFormat(string format, object[] args)
    {
        TextWriter.Write(format, args);
    }

    public void Write12(uint value)
    {
        TextWriter.Write(value);
    }

    public void Write11(ulong value)
    {
        TextWriter.Write(value);
    }

    public void Close4()
    {
        // Closing flushes any buffered text and also closes the wrapped stream, so the caller
        // cannot keep using that stream afterwards.
        TextWriter.Close();
    }
}
