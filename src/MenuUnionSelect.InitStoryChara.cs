/*
 * Coroutine that creates one army icon per ARMY_ID entry and loads a story character for each, one
 * at a time. It then builds the page pool, wires header clicks, waits for InitBattle, shows page
 * and tab 0, and fades in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MenuUnionSelect : BaseMenu
{
	private IEnumerator InitStoryChara()
	{
		bool Lock = false;
		for (int i = 0; i < MenuUnionSelect.ARMY_ID.Length; i++)
		{
			ArmyIcon tObj = UnityEngine.Object.Instantiate<ArmyIcon>(this.m_Icon);
			NumberFormatter.OFEPOMHCIBH(this.m_ButtonGroup.gameObject, tObj.gameObject);
			tObj.Init(i, MenuUnionSelect.ARMY_ID[i]);
			this.m_ArmyIconList.Add(tObj);
			// Set before Create so the wait below holds until the callback clears it, keeping
			// m_StoryChara in m_Data order.
			Lock = true;
			StoryChara.Create(this.m_Data[i].JPKFIJJJLJE().ToString(), this.m_Data[i].NDKGJFKBGOD(), base.gameObject.transform, delegate(StoryChara chara)
			{
				chara.Hide(null, null);
				this.m_StoryChara.Add(chara);
				Lock = false;
			});
			yield return new WaitWhile(() => Lock);
		}
		this.m_PageItems = new ItemPool<MenuUnionSelectItem>(this.m_SelectItem, 0, this.m_PageGridLayout.transform, false);
		this.m_ButtonGroup.onClickEvent += new Action<int>(this.OnClickHeaderArmy);
		this.m_ButtonGroup.ResetChildReference();
		// Waits for InitBattle to finish before the first page is shown.
		yield return base.StartCoroutine(this.InitBattle());
		this.MovePage(0);
		this.TabButtonActiveChange(0);
		ScreenManager.KJFDAJEEMFJ(delegate
		{
			this.FadeInEnd();
		});
		yield break;
	}
}
