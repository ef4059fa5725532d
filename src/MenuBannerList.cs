using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Banner row of the main menu: one button per banner record, its image loaded from the record's
/// ImagePath. Init lays them on the paging grid, InitNotPage on a plain root.
/// </summary>
public class MenuBannerList : MonoBehaviour
{
	[SerializeField] PagingGrid m_PagingGrid;
	[SerializeField] Transform m_NotPageRoot;
	[SerializeField] MenuButtonContents m_BannerPrefab;

	readonly List<MenuButtonContents> m_Banners = new List<MenuButtonContents>();
	readonly List<ulong> m_Keys = new List<ulong>();

	public PagingGrid GetPagingGrid { get { return m_PagingGrid; } }

	public void Init(List<BannerRecord> list, Action<int> onClick)
	{
		Create(list, onClick, m_PagingGrid.transform);
		m_PagingGrid.SetPage(0);
	}

	public void InitNotPage(List<BannerRecord> list, Action<int> onClick)
	{
		Create(list, onClick, m_NotPageRoot);
	}

	void Create(List<BannerRecord> list, Action<int> onClick, Transform root)
	{
		foreach (MenuButtonContents old in m_Banners) Destroy(old.gameObject);
		m_Banners.Clear();
		for (int i = 0; i < list.Count; i++)
		{
			MenuButtonContents banner = Instantiate(m_BannerPrefab);
			banner.transform.SetParent(root, false);
			banner.gameObject.SetActive(true);
			banner.buttonNum = i;
			banner.Init(onClick);
			m_Banners.Add(banner);
			Image image = banner.GetComponent<Image>();
			StartCoroutine(SpriteLoader.LoadBanner(list[i].ImagePath, (key, handle, sprite) =>
			{
				m_Keys.Add(key);
				image.sprite = sprite;
			}));
		}
	}

	void OnDestroy()
	{
		foreach (ulong key in m_Keys) SpriteLoader.ReleaseAsset(key);
	}
}
