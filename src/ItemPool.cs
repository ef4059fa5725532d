using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of count copies of a prefab component, made under parent and switched on.
/// </summary>
public class ItemPool<T> : List<T> where T : Component
{
	public ItemPool(T prefab, int count, Transform parent, bool instantiateInWorldSpace)
	{
		for (int i = 0; i < count; i++)
		{
			T item = Object.Instantiate(prefab, parent, instantiateInWorldSpace);
			item.gameObject.SetActive(true);
			Add(item);
		}
	}
}
