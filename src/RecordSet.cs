/// <summary>The record list slot of EventScriptData (no loader fills it).</summary>
public class RecordSet
{
}
