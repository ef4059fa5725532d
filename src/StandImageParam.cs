using System.Collections.Generic;
using UnityEngine;

/// <summary>The image objects of a stand picture, which the evolution result slides and fades in.</summary>
public class StandImageParam : MonoBehaviour
{
	[SerializeField] List<GameObject> m_Images = new List<GameObject>();

	public List<GameObject> Images { get { return m_Images; } }
}
