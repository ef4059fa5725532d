using UnityEngine;

/// <summary>
/// Splits text into lines without the delimiter, joined with "\n" in CurrentLine, and delimited
/// lines whose first and second parts go to FirstColumn and SecondColumn. Values accumulate across
/// calls.
/// </summary>
public class ColumnTextParser {

	public string CurrentLine { get; private set; } //Property

	public string FirstColumn { get; private set; } //Property

	public string SecondColumn { get; private set; } //Property

	public uint LineTotal { get; private set; } //Property

	public uint RowTotal { get; private set; } //Property

	public void SplitLinesByDelimiter(string text, string delimiter) { 
		string[] lines = text.Split ('\n'); 
		int index = 0;
		// A first line without the delimiter starts CurrentLine; when it has one, the loop handles
		// it from index 0.
		if(lines[0].IndexOf(delimiter) == -1){ 
			//Main Language
			CurrentLine = CurrentLine == null ? lines[0] : CurrentLine + "\n" + lines[0]; 
			LineTotal ++;
			index ++;
		}
		for (int count = lines.Length; index<count; index++) {
			string line = lines[index];
			int position = line.IndexOf(delimiter);
			if(position == -1){ 
				//Language Strings if equals condition funded
				CurrentLine = CurrentLine +"\n"+ line; 
				LineTotal ++;
			} 
			else {
				//Transltaion files Parsing
				string[] parts = line.Split(new string[] { delimiter },System.StringSplitOptions.None);					FirstColumn = FirstColumn +parts[0]+"\n"; //English Languange Pack
				SecondColumn = SecondColumn + parts[1] + "\n"; //Target Language Pack - other than English Languange Pack
				RowTotal ++;
			}
		}
		// Each row appends a trailing "\n". Trimming removes it, along with any line breaks the
		// last entries end with.
		if(FirstColumn != null){ 
			FirstColumn = FirstColumn.TrimEnd('\n');
		} 
		if(SecondColumn != null){ 
			SecondColumn = SecondColumn.TrimEnd('\n');
		}
	}
}
