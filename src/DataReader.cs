/*
 * Wraps an object that is expected to be a string-keyed dictionary and reads typed values and
 * parsed lists from it. Each loader or setter stores the object in source and casts it into data,
 * which stays null when the object is null or is not a Dictionary<string, object>. Key checks
 * differ on a null data: some return false and others true. Typed reads go through GetValue, which
 * hands conversion to ParamReader.IOOLOPOFLPG. The list parsers split a string value and skip
 * pieces that fail to parse, and GetObjectList builds nested readers from list entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class DataReader {
	private object source;
	/// <summary>
	/// Null unless source is a Dictionary&lt;string, object&gt;; ContainsKeyFlag and
	/// KeyPresentOrFalse read it without a null check and throw NullReferenceException when it is
	/// null.
	/// </summary>
	private Dictionary<string, object> data;
	
	[System.Runtime.CompilerServices.SpecialName] 
	public object GetRawValue () {
		return source;
	}
	public virtual string GetSectionName() {
		return string.Empty;
	}
	[System.Runtime.CompilerServices.SpecialName] public object GetRawObject() {
		return source;
	}
	public bool HasDataKey(string key) {
		if (data == null) {
			return false;
		}
		return data.ContainsKey(key);
	}
	/// <summary>
	/// Returns true when no dictionary is loaded, unlike HasDataKey, so a missing dictionary counts
	/// as holding every key.
	/// </summary>
	public bool IsEmptyOrHasKey(string key) {
		if (data == null) {
			return true;
		}
		return data.ContainsKey(key);
	}
	/// <summary>
	/// Reads the value as a byte, so any nonzero byte gives true, and a missing key gives 0 and so
	/// false.
	/// </summary>
	public bool ReadByteFlag(string key) {
		return Convert.ToBoolean(GetValue<byte>(key));
	}
	/// <summary>
	/// Gives default(T) when the key is absent or no dictionary is loaded; the same default is
	/// passed on as ParamReader's fallback.
	/// </summary>
	public T GetValue<T>(string key) {
		if (HasDataKey(key)) {
			return ParamReader.IOOLOPOFLPG<T>(data, key, default(T));
		}
		return default(T);
	}
	/// <summary>
	/// Requires a loaded dictionary, because data is used without a null check.
	/// </summary>
	protected bool ContainsKeyFlag(string key) {
		return data.ContainsKey(key) ? true : false;
	}
	/// <summary>
	/// Starting at index 1 drops the text before the first '{'; "x{3{4" gives [3, 4], while "{3}"
	/// leaves the piece "3}", which fails to parse.
	/// </summary>
	public List<uint> GetUintsFromBraces(string key) {
		var result = new List<uint>();
		var value = GetValue<string>(key);
		if (!string.IsNullOrEmpty(value)) {
			var parts = value.Split('{');
			for (int i = 1; i < parts.Length; i++) {
				uint number = 0;
				if (uint.TryParse(parts[i], out number)) {
					result.Add(number);
				}
			}
		}
		return result;
	}
	/// <summary>
	/// The as cast keeps a non-dictionary object in source but leaves data null, so every key
	/// lookup then misses.
	/// </summary>
	public virtual void SetRawValue(object value) {
		source	= value;
		if (source == null) {
			data = null;
			return;
		}
		data = source as Dictionary<string, object>;
	}
	public bool ReadBoolFlag(string key) {
		return Convert.ToBoolean(GetValue<byte>(key));
	}
	/// <summary>
	/// Calls a virtual loader, so a subclass override runs before the subclass constructor body.
	/// </summary>
	public DataReader(object value) {
		LoadRawValue(value);
	}
	public bool ReadBoolFlagAlt(string key) {
		return Convert.ToBoolean(GetValue<byte>(key));
	}
	public virtual string GetHeaderText() {
		return string.Empty;
	}
	public bool IsNullOrHasKey(string key) {
		if (data == null) {
			return true;
		}
		return data.ContainsKey(key);
	}
	public override string ToString() {
		return string.Empty;
	}
	public virtual string GetFooterText() {
		return string.Empty;
	}
	public virtual void SetRawData(object value) {
		source	= value;
		if (source == null) {
			data = null;
			return;
		}
		data = source as Dictionary<string, object>;
	}
	public virtual void ReplaceRawValue(object value) {
		source	= value;
		if (source == null) {
			data = null;
			return;
		}
		data = source as Dictionary<string, object>;
	}
	public virtual string GetLabelText() {
		return string.Empty;
	}
	[System.Runtime.CompilerServices.SpecialName] public object GetBackingValue() {
		return source;
	}
	public object Source {
		get {
			return source;
		}
	}
	public bool ReadBoolFlagB(string key) {
		return Convert.ToBoolean(GetValue<byte>(key));
	}
	public virtual string GetCaptionText() {
		return string.Empty;
	}
	public bool HasDataKeyOrFalse(string key) {
		if (data == null) {
			return false;
		}
		return data.ContainsKey(key);
	}
	public virtual string GetTitleText() {
		return string.Empty;
	}
	[System.Runtime.CompilerServices.SpecialName] public object GetSourceObject() {
		return source;
	}
	public bool ReadBoolFlagC(string key) {
		return Convert.ToBoolean(GetValue<byte>(key));
	}
	/// <summary>
	/// Unlike the brace variant, every piece is tried, including the first, so "5(6(7" gives [5, 6,
	/// 7].
	/// </summary>
	public List<uint> GetUintsFromParen(string key) {
		var result = new List<uint>();
		var value = GetValue<string>(key);
		if (!string.IsNullOrEmpty(value)) {
			var parts = value.Split('(');
			foreach (var part in parts) {
				uint number = 0;
				if (uint.TryParse(part, out number)) {
					result.Add(number);
				}
			}
		}
		return result;
	}
	public bool ReadBoolFlagD(string key) {
		return Convert.ToBoolean(GetValue<byte>(key));
	}
	public DataReader() {}
	public virtual string GetPrefixText() {
		return string.Empty;
	}
	public virtual string GetSuffixText() {
		return string.Empty;
	}
	/// <summary>
	/// The offset is added to each parsed value; "1,x,3" with offset 10 gives [11, 13], because "x"
	/// is skipped.
	/// </summary>
	public List<int> GetIntsFromComma(string key, int offset = 0) {
		var result = new List<int>();
		SplitByCommaInvoke(key, 
			(item) =>
			{
				int number = 0;
				if (int.TryParse(item, out number)) {
					result.Add(number + offset);
				}
			}
		);
		return result;
	}
	public bool ReadBoolFlagE(string key) {
		return Convert.ToBoolean(GetValue<byte>(key));
	}
	public virtual void SetRawPayload(object value) {
		source	= value;
		if (source == null) {
			data = null;
			return;
		}
		data = source as Dictionary<string, object>;
	}
	public bool IsKeyMissingOrTrue(string key) {
		if (data == null) {
			return true;
		}
		return data.ContainsKey(key);
	}
	public bool HasKeyOrFalse(string key) {
		if (data == null) {
			return false;
		}
		return data.ContainsKey(key);
	}
	/// <summary>
	/// Empty entries are removed, so "1,,2" calls action twice; a missing key or an empty string
	/// calls it never.
	/// </summary>
	public void SplitByCommaInvoke(string key, Action<string> action) {
		string[] parts = null;
		var value = GetValue<string>(key);
		if (!string.IsNullOrEmpty(value)) {
			parts = value.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
		}
		if ((parts != null) && (parts.Length > 0)) {
			foreach (var part in parts) {
				action(part);
			}
		}
	}
	/// <summary>
	/// Only the exact text "1" counts as true, so "1,0,yes" gives [true, false, false].
	/// </summary>
	public List<bool> GetBoolsFromCommaOnes(string key) {
		var result = new List<bool>();
		SplitByCommaInvoke(key, 
			(item) =>
			{
				result.Add(item == "1");
			}
		);
		return result;
	}
	[System.Runtime.CompilerServices.SpecialName] 
	public object GetInnerObject () {
		return source;
	}
	public List<uint> GetUintsFromComma(string key) {
		var result = new List<uint>();
		var value = GetValue<string>(key);
		if (!string.IsNullOrEmpty(value)) {
			var parts = value.Split(',');
			foreach (var part in parts) {
				uint number = 0;
				if (uint.TryParse(part, out number)) {
					result.Add(number);
				}
			}
		}
		return result;
	}
	public virtual string GetDescriptionText() {
		return string.Empty;
	}
	/// <summary>
	/// Splits on the U+001C character and skips the first piece, so text before the first separator
	/// is never passed on; empty pieces are passed on, unlike in the comma variant.
	/// </summary>
	public void SplitByControlCharInvoke(string key, Action<string> action) {
		string[] parts = null;
		var value = GetValue<string>(key);
		if (!string.IsNullOrEmpty(value)) {
			parts = value.Split('\u001C');
		}
		if ((parts != null) && (parts.Length > 0)) {
			for (int i = 1; i < parts.Length; i++) {
				action(parts[i]);
			}
		}
	}
	protected bool KeyPresentOrFalse(string key) {
		return data.ContainsKey(key) ? true : false;
	}
	public bool ReadBoolFlagF(string key) {
		return Convert.ToBoolean(GetValue<byte>(key));
	}
	public virtual void SetRawContent(object value) {
		source	= value;
		if (source == null) {
			data = null;
			return;
		}
		data = source as Dictionary<string, object>;
	}
	public virtual void SetRawBody(object value) {
		source	= value;
		if (source == null) {
			data = null;
			return;
		}
		data = source as Dictionary<string, object>;
	}
	/// <summary>
	/// Returns null instead of an empty list when the key is present but GetValue yields no
	/// List&lt;object&gt;. A null item adds a default entry, so positions still match the source
	/// list.
	/// </summary>
	public List<T> GetObjectList<T>(string key, Func<object, T> factory = null) where T : DataReader, new() {
		var list = new List<T>();
		if (HasDataKey(key)) {
			var items = GetValue<List<object>>(key);
			if (items == null) {
				return null;
			}
			foreach (var item in items) {
				var entry = default(T);
				if (item != null) {
					// A factory, when given, replaces default construction and loading for each
					// non-null item.
					if (factory != null) {
						entry = factory(item);
					} else {
						// The entry is built empty and then given the item, just as the
						// one-argument constructor does.
						entry = new T();
						entry.LoadRawValue(item);
					}
				}
				list.Add(entry);
			}
		}
		return list;
	}
	[System.Runtime.CompilerServices.SpecialName] public object GetRawContent() {
		return source;
	}
	public virtual void LoadRawValue(object value) {
		source	= value;
		if (source == null) {
			data = null;
			return;
		}
		data = source as Dictionary<string, object>;
	}
	public List<int> GetIntsFromCommaAlt(string key, int offset = 0) {
		var result = new List<int>();
		SplitByCommaInvoke(key, 
			(item) =>
			{
				int number = 0;
				if (int.TryParse(item, out number)) {
					result.Add(number + offset);
				}
			}
		);
		return result;
	}
	[System.Runtime.CompilerServices.SpecialName] public object GetDataObject() {
		return source;
	}

}
