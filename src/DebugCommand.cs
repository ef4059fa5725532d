/// <summary>
/// A debug console command: DebugManager calls it for "//d &lt;name&gt; args…" and updates every registered
/// command each frame with the frame's time and lets it draw its GUI.
/// </summary>
public abstract class DebugCommand
{
	public abstract string GetCommandName();
	/// <summary>Runs the command; true when it took the arguments.</summary>
	public abstract bool CallDebugCommand(string[] args);
	public abstract void UpdateDebugCommand(float deltaTime);
	/// <summary>Draws the command's own GUI (after the debug console).</summary>
	public abstract void OnGuiDebugCommmand();
}
