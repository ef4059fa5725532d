/*
 * Lays out this object's children on a grid in local space and starts a new line after a set
 * count. It can then shift them so their bounds are centred on the parent. Reposition runs at
 * Start and whenever the reposition flag is set, which Update checks. A call made before Start
 * only sets that flag. Children are placed in hierarchy order or sorted by name, and inactive ones
 * are skipped when hiding is on.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class GridGroup : MonoBehaviour
{
	public enum GridArrangement
	{
		Horizontal = 0,
		Vertical = 1,
	}

	public enum GridPivot
	{
		Start = 0,
		Center = 1,
	}

	public GridArrangement m_Arrangement;
	public float m_CellWidth = 200;
	public float m_CellHeight = 200;
	public GridPivot m_Pivot;
	/// <summary>
	/// Zero or less turns off wrapping, so every child stays on one line.
	/// </summary>
	public int m_MaxPerLine;
	public bool m_RepositionNow = false;
	public bool m_Sorted = false;
	public bool m_HideInactive = true;
	/// <summary>
	/// In horizontal mode, each line shifts sideways by x times its line number, and each column
	/// shifts vertically by y times its column index.
	/// </summary>
	public Vector2 m_LineSlide;

	private bool m_Initialized = false;

	private void Start()
	{
		m_Initialized = true;
		Reposition();
	}

	private void Update()
	{
		if (m_RepositionNow)
		{
			m_RepositionNow = false;
			Reposition();
		}
	}

	public static int SortByName(Transform first, Transform second)
	{
		return string.Compare(first.name, second.name);
	}

	public static int SortHorizontal(Transform first, Transform second)
	{
		return first.localPosition.x.CompareTo(second.localPosition.x);
	}

	public static int SortVertical(Transform first, Transform second)
	{
		// The arguments are reversed so that higher children come first.
		return second.localPosition.y.CompareTo(first.localPosition.y);
	}

	/// <summary>
	/// Returns the children that pass the inactive filter, ordered along the arrangement axis by
	/// their current position rather than by name.
	/// </summary>
	public List<Transform> GetChildList()
	{
		Transform t = base.transform;

		List<Transform> childs = new List<Transform>();

		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			if (!m_HideInactive || (child && child.gameObject.activeInHierarchy))
				childs.Add(child);
		}

		if (m_Arrangement == GridArrangement.Horizontal)
			childs.Sort(SortHorizontal);
		else if (m_Arrangement == GridArrangement.Vertical)
			childs.Sort(SortVertical);
		return childs;
	}

	public void Reposition()
	{
		// Until Start has run, the layout is left for Update to pick up through the flag.
		if (!m_Initialized)
		{
			m_RepositionNow = true;
			return;
		}

		Transform t = base.transform;
		int x = 0;
		int y = 0;
		if (m_Sorted)
		{
			List<Transform> childs = new List<Transform>();
			for (int i = 0; i < t.childCount; ++i)
			{
				Transform child = t.GetChild(i);
				if (!child)
					continue;

				if (m_HideInactive && !child.gameObject.activeInHierarchy)
					continue;

				childs.Add(child);
			}
			childs.Sort(SortByName);
			int count = childs.Count;
			for (int j = 0; j < count; ++j)
			{
				Transform child = childs[j];

				if (m_HideInactive && !child.gameObject.activeInHierarchy)
					continue;

				float depth = child.localPosition.z;
				// With 200 by 200 cells and three per line, the fourth child gets x 0 and y 1, so
				// it lands at (0, -200). Vertical mode swaps the roles of the two counters.
				child.localPosition = (m_Arrangement == GridArrangement.Horizontal ?
					new Vector3(m_CellWidth * x, -m_CellHeight * y, depth) :
					new Vector3(m_CellWidth * y, -m_CellHeight * x, depth));
				child.localPosition += (m_Arrangement == GridArrangement.Horizontal ?
					new Vector3(m_LineSlide.x * y, m_LineSlide.y * x) :
					new Vector3(m_LineSlide.x * x, m_LineSlide.y * y));
				// The wrap only happens when the limit is positive.
				if (++x >= m_MaxPerLine && m_MaxPerLine > 0)
				{
					x = 0;
					++y;
				}
			}
		}
		else
		{
			// Children are laid out in hierarchy order.
			for (int i = 0, imax = t.childCount; i < imax; ++i)
			{
				Transform child = t.GetChild(i);

				if (m_HideInactive && !child.gameObject.activeInHierarchy)
					continue;

				float depth = child.localPosition.z;
				child.localPosition = (m_Arrangement == GridArrangement.Horizontal ?
					new Vector3(m_CellWidth * x, -m_CellHeight * y, depth) :
					new Vector3(m_CellWidth * y, -m_CellHeight * x, depth));
				child.localPosition += (m_Arrangement == GridArrangement.Horizontal ?
					new Vector3(m_LineSlide.x * y, m_LineSlide.y * x) :
					new Vector3(m_LineSlide.x * x, m_LineSlide.y * y));
				if (++x >= m_MaxPerLine && m_MaxPerLine > 0)
				{
					x = 0;
					++y;
				}
			}
		}
		AdjustPivot();
	}

	private void AdjustPivot()
	{
		Transform _t = base.transform;
		// This test counts every child, including inactive ones.
		if (_t.childCount <= 1)
		{
			return;
		}
		Vector3 max = Vector3.zero;
		Vector3 min = Vector3.zero;
		// Starting from the extremes lets the first counted child set both bounds.
		max = Vector3.one * float.MinValue;
		min = Vector3.one * float.MaxValue;
		// Bounds use world positions of the children that were laid out.
		for (int i = 0; i < _t.childCount; ++i)
		{
			if (m_HideInactive && !_t.GetChild(i).gameObject.activeInHierarchy)
				continue;
			if (max.x < _t.GetChild(i).position.x)
			{
				max.x = _t.GetChild(i).position.x;
			}
			if (max.y < _t.GetChild(i).position.y)
			{
				max.y = _t.GetChild(i).position.y;
			}
			if( min.x > _t.GetChild(i).position.x)
			{
				min.x = _t.GetChild(i).position.x;
			}
			if( min.y > _t.GetChild(i).position.y)
			{
				min.y = _t.GetChild(i).position.y;
			}
		}
		Vector3 offSet = Vector3.zero;
		if(m_Pivot == GridPivot.Center)
		{
			Vector3 centerPos = (max + min) / 2;
			// Moves the bounds centre onto the parent's world position. For example, children from
			// x 0 to 400 with the parent at 0 give an offset of -200. The Start pivot leaves the
			// offset at zero.
			offSet -= centerPos - base.transform.position;
		}
		for (int i = 0; i < _t.childCount; i++)
		{
			Transform child = _t.GetChild(i);
			if (m_HideInactive && !child.gameObject.activeInHierarchy)
				continue;
			// Only x and y are shifted, so each child keeps its depth.
			child.position += new Vector3( offSet.x, offSet.y, 0 );
		}
	}
}
