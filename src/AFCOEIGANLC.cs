/// <summary>
/// Array helper: OOAEKMKBHED tells whether the array contains the value.
/// </summary>
public static class AFCOEIGANLC
{
	public static bool OOAEKMKBHED<T>(T[] array, T value)
	{
		return System.Array.IndexOf(array, value) >= 0;
	}
}
