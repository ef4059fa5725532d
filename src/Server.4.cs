using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public partial class Server : MonoBehaviour {
	/// <summary>
	/// Value type, so flag changes on a copy don't reach the original; unset fields are null, false
	/// or zero.
	/// </summary>
	private struct RequestEntry
	{
		public string Url;
		public Hashtable Headers;
		public System.Action<uint> OnProgress;
		public System.Action<WWW> OnSuccess;
		public System.Action<WWW> OnError;
		public Func<string, IEnumerator> BuildRoutine;
		public bool IsEnabled;
		public uint Timeout;
		public bool AllowRetry;
		public System.Action<UnityWebRequest> OnConfigure;
	}
}
