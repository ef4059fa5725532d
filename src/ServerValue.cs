/// <summary>The "userData" record of a server reply (same shape as the registration profile).</summary>
public class ServerValue : UserProfile2
{
    public ServerValue() { }
    public ServerValue(object data) : base(data) { }
}
