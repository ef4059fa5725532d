/*
 * Checks DataReader's helpers that split one string field into typed lists, its control-character
 * splitter, and CsvTable's handling of quotes and line endings, each helper on a one-key
 * dictionary from Reader.
 */
using System.Collections.Generic;
using Xunit;

public class RecordParsingTests
{
    static DataReader Reader(string key, string value)
    {
        return new DataReader(new Dictionary<string, object> { { key, value } });
    }

    [Fact]
    public void DataReaderSplitHelpersParseTheServerLists()
    {
        Assert.Equal(new uint[] { 3, 7 }, Reader("k", "x{3{7").GetUintsFromBraces("k"));
        Assert.Equal(new uint[] { 3, 7 }, Reader("k", "3(7").GetUintsFromParen("k"));
        // With an offset of 10, "1" and "4" become 11 and 14 while "x" is dropped.
        Assert.Equal(new[] { 11, 14 }, Reader("k", "1,x,4").GetIntsFromComma("k", 10));
        // Empty and negative entries are dropped: "1,,-3,2" leaves 1 and 2.
        Assert.Equal(new uint[] { 1, 2 }, Reader("k", "1,,-3,2").GetUintsFromComma("k"));
        // Only an exact "1" is true; " 1" with a space and "true" are both false.
        Assert.Equal(new[] { true, false, false, true }, Reader("k", "1, 1,true,1").GetBoolsFromCommaOnes("k"));
        // A missing key gives an empty list rather than an error.
        Assert.Empty(Reader("other", "1").GetIntsFromComma("k"));
    }

    [Fact]
    public void DataReaderControlCharSplitSkipsTextBeforeTheFirstSeparator()
    {
        var parts = new List<string>();
        // "head" before the first separator is skipped, and two adjacent separators yield an empty
        // part.
        Reader("k", "head\u001Ca\u001C\u001Cb").SplitByControlCharInvoke("k", parts.Add);
        Assert.Equal(new[] { "a", "", "b" }, parts);
    }

    [Fact]
    public void CsvTableKeepsQuotedDelimitersAndLineBreaks()
    {
        // Both CRLF and LF end rows, while a quoted comma and a quoted newline stay inside their
        // field, so there are three rows.
        var table = new CsvTable("id,text\r\n1,\"a,b\"\n2,\"x\ny\"\n");
        Assert.Equal(3, table.RowCount);
        Assert.Equal("a,b", table[1, 1]);
        Assert.Equal("x\ny", table[2, 1]);
        // A column past the row's end reads as null.
        Assert.Null(table[2, 5]);
        Assert.True(table.LoadLines("no line break"));
        Assert.Equal("no line break", table[0, 0]);
    }
}
