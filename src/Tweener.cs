using System;
using System.Collections;
using UnityEngine;

// 補間 (calls update with the current value each frame over time, then end)
public class Tweener : MonoBehaviour
{
	public IEnumerator TweenVector3(Vector3 from, Vector3 to, float time, Action<Vector3, Vector3, float> update, Action end, bool isSkip)
	{
		if (!isSkip)
		{
			yield return UtilBattle.ChangeValue(0f, 1f, time, t => update(Vector3.Lerp(from, to, t), to, t));
		}
		update(to, to, 1f);
		if (end != null)
		{
			end();
		}
	}
}
