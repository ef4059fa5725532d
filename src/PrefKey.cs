/// <summary>
/// Preference keys are numbered from 0, and Count, being last, gets value 3.
/// </summary>
public enum PrefKey
{
	SelectingDeckIndex,
	ResourcesDownloading,
	ShortDownloading,
	Count
}
