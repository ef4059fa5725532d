// 助っ人への対応 (what the battle end offers for a helper who is not a friend)
public enum HelpRequestType
{
	None,
	OpenHelp,
	SendRequest,
}
