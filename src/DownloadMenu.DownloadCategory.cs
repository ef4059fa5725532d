using System;
using UnityEngine;
using UnityEngine.UI;

public partial class DownloadMenu : MonoBehaviour
{
	public enum DownloadCategory
	{
		Nothing = 0,
		Chara = 1,
		Hint,
		Random,
		/// <summary>
		/// The real categories start at 1 (Nothing is 0), so Length is 4, one past Random.
		/// </summary>
		Length,
		/// <summary>Event tips (after Length, so loops over the real categories leave it out).</summary>
		Event
	}
}
