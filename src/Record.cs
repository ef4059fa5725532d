/*
 * Holds a ulong id and two strings, title and body, in three private fields, and exposes them
 * through the Id, Title and Body properties plus many methods that each either store their
 * argument into one field or return one field. All writers for a field share the same storage, so
 * a value written through any of them, such as SetTitle, is what any reader, such as GetTitle or
 * the Title property, returns next. No member checks or transforms values: null, empty strings and
 * any ulong including 0 are stored as given. Instances start from the three-argument constructor
 * or empty with default values.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

/// <summary>
/// Mutable and without synchronization, so threads sharing one instance have to coordinate writes
/// themselves; the last assignment to a field is the one readers see.
/// </summary>
public class Record
{
	/// <summary>
	/// SpecialName only sets a metadata flag for tools. The method still runs as a normal call that
	/// overwrites id with no range check, so any ulong from 0 to 18446744073709551615 is accepted.
	/// </summary>
	[SpecialName]
	public void SetIdValue(ulong value)
	{
		this.id = value;
	}

	/// <summary>
	/// The reference is stored as given. A null is kept and later returned by every body reader,
	/// such as FetchBody or the Body property.
	/// </summary>
	[SpecialName]
	public void SetBody(string value)
	{
		this.body = value;
	}

	[SpecialName]
	public void SetTitle(string value)
	{
		this.title = value;
	}

	/// <summary>
	/// Returns the current id. This is 0 on an instance built with the parameterless constructor if
	/// id has not been written since.
	/// </summary>
	[SpecialName]
	public ulong ReadIdValue()
	{
		return this.id;
	}

	[SpecialName]
	public string GetTitle()
	{
		return this.title;
	}

	[SpecialName]
	public string FetchBody()
	{
		return this.body;
	}

	/// <summary>
	/// Has the same effect as SetIdValue and the Id setter. Calling SetIdValue(5) then
	/// WriteIdValue(7) makes ReadIdValue return 7, because each call replaces the single id field.
	/// </summary>
	[SpecialName]
	public void WriteIdValue(ulong value)
	{
		this.id = value;
	}

	[SpecialName]
	public void WriteBody(string value)
	{
		this.body = value;
	}

	[SpecialName]
	public void WriteTitle(string value)
	{
		this.title = value;
	}

	[SpecialName]
	public string ReadBody()
	{
		return this.body;
	}

	[SpecialName]
	public string ReadTitle()
	{
		return this.title;
	}

	[SpecialName]
	public void StoreIdValue(ulong value)
	{
		this.id = value;
	}

	[SpecialName]
	public void AssignTitle(string value)
	{
		this.title = value;
	}

	[SpecialName]
	public void ApplyBody(string value)
	{
		this.body = value;
	}

	[SpecialName]
	public string LoadTitle()
	{
		return this.title;
	}

	[SpecialName]
	public void StoreTitle(string value)
	{
		this.title = value;
	}

	[SpecialName]
	public void ChangeTitle(string value)
	{
		this.title = value;
	}

	[SpecialName]
	public string ShowTitle()
	{
		return this.title;
	}

	[SpecialName]
	public void PushIdValue(ulong value)
	{
		this.id = value;
	}

	[SpecialName]
	public void PushBody(string value)
	{
		this.body = value;
	}

	[SpecialName]
	public void DefineIdValue(ulong value)
	{
		this.id = value;
	}

	[SpecialName]
	public void ReplaceIdValue(ulong value)
	{
		this.id = value;
	}

	[SpecialName]
	public string PullBody()
	{
		return this.body;
	}

	[SpecialName]
	public string ReturnTitle()
	{
		return this.title;
	}

	[SpecialName]
	public void UpdateIdValue(ulong value)
	{
		this.id = value;
	}

	[SpecialName]
	public void PutBody(string value)
	{
		this.body = value;
	}

	[SpecialName]
	public string QueryTitle()
	{
		return this.title;
	}

	[SpecialName]
	public ulong PullIdValue()
	{
		return this.id;
	}

	[SpecialName]
	public string RetrieveTitle()
	{
		return this.title;
	}

	[SpecialName]
	public string ObtainBody()
	{
		return this.body;
	}

	[SpecialName]
	public ulong ExtractIdValue()
	{
		return this.id;
	}

	[SpecialName]
	public string ExtractBody()
	{
		return this.body;
	}

	[SpecialName]
	public string PeekTitle()
	{
		return this.title;
	}

	[SpecialName]
	public void PutTitle(string value)
	{
		this.title = value;
	}

	[SpecialName]
	public void ChangeIdValue(ulong value)
	{
		this.id = value;
	}

	[SpecialName]
	public void UpdateTitle(string value)
	{
		this.title = value;
	}

	[SpecialName]
	public void ApplyTitle(string value)
	{
		this.title = value;
	}

	[SpecialName]
	public void RenameBody(string value)
	{
		this.body = value;
	}

	[SpecialName]
	public void DefineTitle(string value)
	{
		this.title = value;
	}

	[SpecialName]
	public void ReplaceBody(string value)
	{
		this.body = value;
	}

	[SpecialName]
	public void RebindBody(string value)
	{
		this.body = value;
	}

	[SpecialName]
	public string CurrentTitle()
	{
		return this.title;
	}

	[SpecialName]
	public ulong EmitId()
	{
		return this.id;
	}

	[SpecialName]
	public ulong PeekIdValue()
	{
		return this.id;
	}

	[SpecialName]
	public void PutIdValue(ulong value)
	{
		this.id = value;
	}

	[SpecialName]
	public void RenameTitle(string value)
	{
		this.title = value;
	}

	[SpecialName]
	public void PushBody2(string value)
	{
		this.body = value;
	}

	[SpecialName]
	public void RebindTitle(string value)
	{
		this.title = value;
	}

	[SpecialName]
	public void UpdateBody(string value)
	{
		this.body = value;
	}

	[SpecialName]
	public void AssignBody(string value)
	{
		this.body = value;
	}

	[SpecialName]
	public string CurrentBody()
	{
		return this.body;
	}

	[SpecialName]
	public string LoadBody()
	{
		return this.body;
	}

	[SpecialName]
	public string DisplayTitle()
	{
		return this.title;
	}

	[SpecialName]
	public ulong TakeId()
	{
		return this.id;
	}

	[SpecialName]
	public string ObtainTitle()
	{
		return this.title;
	}

	[SpecialName]
	public ulong ResolveId()
	{
		return this.id;
	}

	[SpecialName]
	public void PushTitle(string value)
	{
		this.title = value;
	}

	[SpecialName]
	public string DisplayBody()
	{
		return this.body;
	}

	[SpecialName]
	public string ExtractTitle()
	{
		return this.title;
	}

	[SpecialName]
	public string FetchTitle()
	{
		return this.title;
	}

	[SpecialName]
	public string ReturnBody()
	{
		return this.body;
	}

	[SpecialName]
	public void RebindIdValue(ulong value)
	{
		this.id = value;
	}

	[SpecialName]
	public ulong FindId()
	{
		return this.id;
	}

	[SpecialName]
	public void ChangeBody(string value)
	{
		this.body = value;
	}

	[SpecialName]
	public string PullTitle()
	{
		return this.title;
	}

	[SpecialName]
	public string ContentBody()
	{
		return this.body;
	}

	[SpecialName]
	public ulong DisplayIdValue()
	{
		return this.id;
	}

	[SpecialName]
	public string ShowBody()
	{
		return this.body;
	}

	[SpecialName]
	public ulong LookupId()
	{
		return this.id;
	}

	[SpecialName]
	public ulong QueryIdValue()
	{
		return this.id;
	}

	[SpecialName]
	public ulong SupplyId()
	{
		return this.id;
	}

	[SpecialName]
	public ulong CurrentIdValue()
	{
		return this.id;
	}

	[SpecialName]
	public ulong RetrieveIdValue()
	{
		return this.id;
	}

	[SpecialName]
	public string GetBody()
	{
		return this.body;
	}

	[SpecialName]
	public ulong GetIdValue()
	{
		return this.id;
	}

	[SpecialName]
	public ulong FetchIdValue()
	{
		return this.id;
	}

	[SpecialName]
	public string PeekBody()
	{
		return this.body;
	}

	[SpecialName]
	public void AssignIdValue(ulong value)
	{
		this.id = value;
	}

	[SpecialName]
	public string QueryBody()
	{
		return this.body;
	}

	[SpecialName]
	public ulong LoadIdValue()
	{
		return this.id;
	}

	[SpecialName]
	public ulong ObtainIdValue()
	{
		return this.id;
	}

	[SpecialName]
	public string RetrieveBody()
	{
		return this.body;
	}

	[SpecialName]
	public void ApplyIdValue(ulong value)
	{
		this.id = value;
	}

	[SpecialName]
	public ulong ShowIdValue()
	{
		return this.id;
	}

	[SpecialName]
	public ulong ReturnIdValue()
	{
		return this.id;
	}

	[SpecialName]
	public void ReplaceTitle(string value)
	{
		this.title = value;
	}

	[SpecialName]
	public ulong SelectId()
	{
		return this.id;
	}

	[SpecialName]
	public string TextOfBody()
	{
		return this.body;
	}

	[SpecialName]
	public string BodyText()
	{
		return this.body;
	}

	[SpecialName]
	public ulong ProvideId()
	{
		return this.id;
	}

	[SpecialName]
	public string BodyContent()
	{
		return this.body;
	}

	/// <summary>
	/// Assigns through the properties rather than the fields, which gives the same result because
	/// each setter is a direct field store. Record(42, "Note") leaves Id 42, Title "Note" and Body
	/// null, since body defaults to null when omitted.
	/// </summary>
	public Record(ulong id, string title, string body = null)
	{
		this.Id = id;
		this.Title = title;
		this.Body = body;
	}

	/// <summary>
	/// Leaves every field at its default value, id 0, title null and body null, until a setter or
	/// property assigns it.
	/// </summary>
	public Record()
	{
	}

	[SpecialName]
	public void StoreBody(string value)
	{
		this.body = value;
	}

	/// <summary>
	/// Reads and writes the same id field as the id methods, so this property and, for example,
	/// PutIdValue always agree.
	/// </summary>
	public ulong Id
	{
		get
		{
			return this.id;
		}
		set
		{
			this.id = value;
		}
	}

	/// <summary>
	/// Backed by the same body field that the body methods such as ReplaceBody and PeekBody use.
	/// </summary>
	public string Body
	{
		get
		{
			return this.body;
		}
		set
		{
			this.body = value;
		}
	}

	/// <summary>
	/// Backed by the same title field that the title methods such as RenameTitle and PeekTitle use.
	/// </summary>
	public string Title
	{
		get
		{
			return this.title;
		}
		set
		{
			this.title = value;
		}
	}

	/// <summary>
	/// DebuggerBrowsable Never hides the backing field in debugger variable windows, so the value
	/// shows only once, through the Id property.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ulong id;

	/// <summary>
	/// Hidden from the debugger for the same reason and seen through Title instead.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string title;

	/// <summary>
	/// Hidden from the debugger and seen through Body instead. It stays null until it is assigned.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string body;
}
