/// <summary>
/// Loads a raw value through the base reader and fills Entries with ListEntry objects taken from
/// its "presentList" key.
/// </summary>
public class EntryLoaderScreen : DataReader
{
	public global::System.Collections.Generic.List<ListEntry> Entries { get; private set; }

	public EntryLoaderScreen()
	{
	}

	public EntryLoaderScreen(object rawValue)
		: base(rawValue)
	{
	}

	public override void LoadRawValue(object rawValue)
	{
		base.LoadRawValue(rawValue);
		// Without that key, Entries keeps whatever value it already had.
		if (!HasDataKey("presentList")) {
			return;
		}
		Entries = GetObjectList<ListEntry>("presentList", null);
	}
}
