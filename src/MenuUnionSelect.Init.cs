/*
 * Loads the union list and background image id from a source object, then picks the back-menu
 * target and a setup coroutine by event type. The first-select setup builds one army icon per
 * ARMY_ID entry, loads each entry's sprite in turn, runs battle or tutorial setup, shows page 0
 * and fades in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class MenuUnionSelect : BaseMenu
{
	public IEnumerator Init(object source)
	{
		DataReader reader = new DataReader(source);
		m_Data = reader.GetObjectList<MasterRecord2>("unionList", null);
		m_BackgroundId = reader.GetValue<string>("unionmove_background_image");
		// Event types other than these two set no back menu and start no setup.
		switch (m_EventType)
		{
		case EventSelectType.FirstSelect:
			m_BackMenu = SceneId.UnionBattleMainMenu;
			yield return StartCoroutine(InitCoro());
			break;
		case EventSelectType.MoveSelect:
			m_BackMenu = SceneId.MainMenu;
			yield return StartCoroutine(InitUnionMoveCoro());
			break;
		}
	}

	private IEnumerator InitCoro()
	{
		for (int i = 0; i < ARMY_ID.Length; i++)
		{
			ArmyIcon armyIcon = UnityEngine.Object.Instantiate(m_Icon);
			NumberFormatter.OFEPOMHCIBH(m_ButtonGroup.gameObject, armyIcon.gameObject);
			armyIcon.Init(i, ARMY_ID[i]);
			m_ArmyIconList.Add(armyIcon);
		}
		// The handler is added only after every icon has been parented to the group.
		m_ButtonGroup.onClickEvent += OnClickHeaderArmy;
		m_ButtonGroup.ResetChildReference();
		m_PageItems = new ItemPool<MenuUnionSelectItem>(m_SelectItem, 2, m_PageGridLayout.transform, false);
		for (int j = 0; j < ARMY_ID.Length; j++)
		{
			yield return StartCoroutine(SpriteLoader.ADAPNMFAOJJ(ARMY_ID[j], (key, kind, sprite) =>
			{
				// The sprite and its key are added together, so the two lists stay paired index by
				// index.
				m_KeyImageList.Add(sprite);
				m_uKeys.Add(key);
			}));
		}
		// Other menu kinds skip this extra setup step.
		switch (m_Type)
		{
		case MenuKind.Battle:
			yield return StartCoroutine(InitBattle());
			break;
		case MenuKind.Tutorial:
			yield return StartCoroutine(InitTutorial());
			break;
		}
		MovePage(0);
		TabButtonActiveChange(0);
		// m_PageItems was assigned above, so this wait ends at once unless the setup has set it
		// back to null.
		yield return new WaitWhile(() => m_PageItems == null);
		ScreenManager.FadeIn(() => FadeInEnd());
	}
}
