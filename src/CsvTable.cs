/// <summary>
/// Parses delimited text into a jagged array of rows of string fields and gives read access that
/// returns null or zero instead of throwing when nothing is loaded or an index is out of range.
/// LoadLines scans the text one character at a time, toggling a quoted state so delimiters and line
/// breaks inside quotes stay in the field, and drops the quote characters themselves. ColumnCount
/// reports only the first row's width, since rows may have different lengths.
/// </summary>
public class CsvTable
{
	private string[][] cells;

	public int ColumnCount
	{
		get
		{
			if (cells == null)
			{
				return 0;
			}
			if (cells[0] == null)
			{
				return 0;
			}
			return cells[0].Length;
		}
	}

	public int RowCount
	{
		get
		{
			if (cells == null)
			{
				return 0;
			}
			return cells.Length;
		}
	}

	public bool LoadLines(string text, char delimiter = ',', char quote = '"')
	{
		System.Collections.Generic.List<System.Collections.Generic.List<string>> rows = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
		System.Collections.Generic.List<string> row = new System.Collections.Generic.List<string>();
		string field = string.Empty;
		// Turning CRLF into LF lets a Windows line break end a row once rather than also adding an
		// empty row, while a lone CR still ends a row.
		text = text.Replace("\r\n", "\n");
		bool inQuotes = false;
		foreach (char c in text)
		{
			if (delimiter == c)
			{
				if (inQuotes)
				{
					field += c;
				}
				else
				{
					row.Add(field);
					field = string.Empty;
				}
				continue;
			}
			if (quote == c)
			{
				// A doubled quote toggles twice, so the input "a""b" yields ab, not a"b.
				inQuotes = !inQuotes;
				continue;
			}
			if (c == '\n' || c == '\r')
			{
				if (inQuotes)
				{
					field += c;
				}
				else
				{
					row.Add(field);
					rows.Add(row);
					row = new System.Collections.Generic.List<string>();
					field = string.Empty;
				}
			}
			else
			{
				field += c;
			}
		}
		// Trailing text with no final line break still becomes a row, and text that ends in a line
		// break adds no empty row.
		if (row.Count > 0 || field.Length > 0)
		{
			row.Add(field);
			rows.Add(row);
		}
		int count = rows.Count;
		// Empty text gives no rows, so the method returns false and any previously loaded cells
		// stay as they were.
		if (count <= 0)
		{
			return false;
		}
		int count2 = rows[0].Count;
		if (count2 <= 0)
		{
			return false;
		}
		cells = new string[count][];
		for (int i = 0; i < count; i++)
		{
			cells[i] = rows[i].ToArray();
		}
		return true;
	}

	public string[] this[int row]
	{
		get
		{
			if (cells == null)
			{
				return null;
			}
			if (row < 0)
			{
				return null;
			}
			if (row >= cells.Length)
			{
				return null;
			}
			return cells[row];
		}
	}

	public CsvTable()
	{
		cells = null;
	}

	public string this[int row, int column]
	{
		get
		{
			if (cells == null)
			{
				return null;
			}
			if (row < 0 || column < 0)
			{
				return null;
			}
			if (row >= cells.Length)
			{
				return null;
			}
			if (cells[row] == null)
			{
				return null;
			}
			if (column >= cells[row].Length)
			{
				return null;
			}
			return cells[row][column];
		}
	}

	public CsvTable(string text, char delimiter = ',', char quote = '"')
		: this()
	{
		// The result is ignored, so on failure the table stays empty.
		LoadLines(text, delimiter, quote);
	}
}
