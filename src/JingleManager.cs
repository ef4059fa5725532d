using System.Collections;
using UnityEngine;

// ジングル (short fanfares played over the BGM)
public class JingleManager : MonoBehaviour
{
	public uint WaveClearJingle;

	public IEnumerator DirectingBGM(uint jingleId, bool isLoop, bool isResumeBGM)
	{
		SoundManager.PlayJingle(jingleId);
		yield break;
	}
}
