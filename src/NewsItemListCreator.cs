using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// List of rows of differing heights: every row is a copy of the item, filled by onUpdate, then
/// stacked under the previous one by its own height. The content is as tall as the rows, or
/// totalHeight if that is more.
/// </summary>
public class NewsItemListCreator : MonoBehaviour
{
	[SerializeField] RectTransform m_ContentRect;

	readonly List<GameObject> m_Items = new List<GameObject>();

	public void Init(int count, RectTransform item, Action<int, GameObject> onUpdate, Action onInit, float totalHeight)
	{
		foreach (GameObject old in m_Items) Destroy(old);
		m_Items.Clear();
		float y = 0f;
		for (int i = 0; i < count; i++)
		{
			RectTransform copy = Instantiate(item);
			copy.SetParent(m_ContentRect, false);
			copy.gameObject.SetActive(true);
			m_Items.Add(copy.gameObject);
			onUpdate(i, copy.gameObject);
			copy.anchoredPosition = new Vector2(copy.anchoredPosition.x, -y);
			y += copy.sizeDelta.y;
		}
		item.gameObject.SetActive(false);
		m_ContentRect.sizeDelta = new Vector2(m_ContentRect.sizeDelta.x, Mathf.Max(y, totalHeight));
		if (onInit != null) onInit();
	}
}
