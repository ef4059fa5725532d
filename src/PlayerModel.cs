// 助っ人 (a helper player and what to offer at the battle's end)
public class PlayerModel
{
	public uint PlayerId;
	public HelpRequestType HelpState;
}
