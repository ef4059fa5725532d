using System;
using System.Collections;

public static class ApiUtil
{
	/// <summary>The failure handler for Api.Request: the given failure routine, run as is.</summary>
	public static Func<IEnumerator> DefaultFail(Func<IEnumerator> onFail)
	{
		return onFail;
	}
}
