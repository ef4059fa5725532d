/*
 * Keeps a list of objects made from a prefab and reuses them by position across calls, creating
 * only those still missing, then tags each with a rank and hands it to an optional callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WrapItemList : MonoBehaviour
{
	List<GameObject> items = new List<GameObject>();

	public void ResetInit(GameObject prefab,
	                        int num,
	                        int rank,
	                        Action<int, GameObject> onInitialize = null)
	{
		for(int i = 0; i < items.Count; i++)
		{
			Destroy(this.items[i]);
		}
		this.items.Clear();

		this.items = new List<GameObject>();

		Init(prefab, num, rank, onInitialize);
	}


	public void Show()
	{ gameObject.SetActive(true); }

	public void Hide()
	{ gameObject.SetActive(false); }

	public void Init(GameObject prefab,
	                 int num,
	                 int rank,
	                 Action<int, GameObject> onInitialize = null)
	{
		Show();
		
		for(int i = 0; i < num; i++)
		{
			GameObject obj;
			
			// Existing entries are reused by position; entries beyond num stay in the list
			// unchanged.
			if(items.Count <= i)
			{
				obj = MonoBehaviour.Instantiate(prefab);
				items.Add(obj);
			}
			else
			{
				obj = items[i];
			}
			
			MenuButtonContents button = obj.GetComponent<MenuButtonContents>();
			if(button != null)
			{
				button.buttonNum = rank;
			}
			
			if(onInitialize != null)
			{
				// Passes a rank-wide index; with num 5 and rank 2, i runs 0 to 4 and the callback
				// gets 10 to 14.
				onInitialize(i + (num * rank), obj);
			}
		}
	}

	public List<GameObject> Items
	{
		get { return items; }
	}
}
