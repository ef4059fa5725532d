using System;
using UnityEngine;
using UnityEngine.UI;

public partial class DownloadMenu : MonoBehaviour
{
	public enum DownloadCategory
	{
		Chara = 1,
		Hint,
		Random,
		/// <summary>
		/// Values start at 1, so Length is 4, one past Random.
		/// </summary>
		Length
	}
}
