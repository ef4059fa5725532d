/// <summary>
/// Keys of the scene arguments and request fields that UnionBattleMainMenu reads and sends; each
/// holds the key its readable copy (UnionBattleMainMenu.SetupMenu.cs, EventADVPlaying's back data)
/// uses for the same value.
/// </summary>
public static class AppMain
{
	public const string NMFMPPPAPOO = "event_script_list";
	public const string FCPNDCDBPEK = "event_status";
	public const string ONKLMDHEDGP = "edition_type";
	public const string KODPAIAGOMK = "id";
	public const string PKKLIJGBAIN = "id";
	public const string MMMBIENAOFO = "cardStatus";
	public const string LBAALKEKJBE = "userID";
	public const string GHDJIIFONDD = "mstEventSupporterID";
	public const uint CHFNBOFALHM = 0u;
	// Movie menu arguments: the movie id and the menu that follows (as the tutorial's movie menu).
	public const string OENONFHEHDI = "id";
	public const string BOIOAONBAAE = "next_menu";
}

/// <summary>Request paths by name (kept here: a file API.cs would clash with Api.cs on case-insensitive disks).</summary>
public static class API
{
	public const string UnionBattleTop = "eventSupporter/top";
}
