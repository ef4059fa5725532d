/*
 * Builds a debug menu with one button per MenuItemType value and handles each click by its index.
 * Start clones the origin button, fills m_MenuActions and hooks up OnClickMenuItem. A click first
 * loads the optional prefab listed in PrefabNames, then runs the matching action. OnClickDebug
 * toggles the menu panel and, when the menu opens, reloads music and destroys the last debug
 * object it spawned.
 */
using System;
using System.Collections;
using UnityEngine;

public class DebugMenu : MonoBehaviour {
	public enum MenuItemType {
		WebView = 0,
		AdvCheck = 1,
		TestFPS = 2,
		DeletePurchase = 3,
		/// <summary>
		/// Length is the item count and sizes both the button loop and m_MenuActions; it never gets
		/// a button.
		/// </summary>
		Length = 4,
	}

	private const string PrefabPathFormat = "DebugPrefabs/{0}";
	/// <summary>
	/// Indexed by MenuItemType, and only AdvCheck names a prefab: index 1 loads
	/// "DebugPrefabs/Debug_AdvCheck".
	/// </summary>
	private static string[] PrefabNames = new string[]{string.Empty, "Debug_AdvCheck", string.Empty, string.Empty};

	[Header("--メニューボタン(元オブジェ)")]
	[SerializeField]
	private MenuButtonContents m_ButtonOrigin;
	[SerializeField]
	[Header("--メニュー表示エリア")]
	private MenuButtonGroup m_Menu;
	private GameObject m_DebugObject;
	private bool m_IsMenuOpen;
	private bool m_IsWebviewOpen;
	private Action[] m_MenuActions = new Action[(int)MenuItemType.Length];

	private void Start() {
		m_Menu.onClickEvent += OnClickMenuItem;
		m_IsMenuOpen = false;
		for( int index=0;index<(int)MenuItemType.Length;index++ ) {
			GameObject button;
			// The origin button itself becomes the WebView entry, so only the other three items
			// are cloned.
			if( (int)MenuItemType.WebView==index ) {
				button = m_ButtonOrigin.gameObject;
			} else {
				button = Instantiate(m_ButtonOrigin.gameObject);
			}
			NumberFormatter.OFEPOMHCIBH(m_Menu.gameObject,button);
			button.GetComponent<MenuButtonContents>().buttonText = ((MenuItemType)index).ToString();
		}
		m_Menu.ResetChildReference();
		m_Menu.AutoSetContentsNum();
		SetupMenuActions();
		UserSession.CDPOFADNIOD();
	}

	private void SetupMenuActions() {
		m_MenuActions[(int)MenuItemType.WebView] = OpenDebugWebview;
		m_MenuActions[(int)MenuItemType.AdvCheck] = CloseMenu;
		m_MenuActions[(int)MenuItemType.TestFPS] = ToggleFPS;
		m_MenuActions[(int)MenuItemType.DeletePurchase] = DeletePurchase;
	}

	private void OnClickMenuItem(int index) {
		// The prefab is spawned before the action runs, so AdvCheck shows its prefab and then
		// closes the menu.
		GameObject prefab = Resources.Load<GameObject>( string.Format(PrefabPathFormat,PrefabNames[index]) );
		if( prefab != null ) {
			m_DebugObject = Instantiate( prefab );
			NumberFormatter.OFEPOMHCIBH(gameObject,m_DebugObject);
		}
		if( m_MenuActions[index] != null ) {
			m_MenuActions[index]();
		}
	}

	private void OpenDebugWebview() {
		uint userID = UserSession.DFHKOPMBMEE().GEHIGCPNMJO;
		string url = Api.GetWebviewURL("admin/debuglist");
		// The flag toggles the popup: the first call opens it and the next call deletes it.
		if( !m_IsWebviewOpen ) {
			m_IsWebviewOpen = !m_IsWebviewOpen;
			if( userID != 0 ) {
				Hashtable param = new Hashtable();
				param.Add("userID",userID);
				Vector3 position = new Vector3( -667f, 425f );
				Vector3 size = new Vector3( 667f, -265f );
				SingletonMonoBehaviour<WebviewManager>.Instance.CreatePopup( position, size, "Debug", "MenuPrefabs/Webview", (Action<WebMediatorMessage>)null, (Action)null );
				SingletonMonoBehaviour<WebviewManager>.Instance.DebugPageDirectLoadUrl( url , param );
			}
		} else {
			m_IsWebviewOpen = !m_IsWebviewOpen;
			SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		}
	}

	private void CloseMenu() {
		SetMenuActive(false);
	}

	private void ToggleFPS() {
		Debug.Log("");
		DebugCheckFPS.ChangeActive();
	}

	private void DeletePurchase() {
		Hashtable param = new Hashtable();
		// Sends the current user's ID, and the callback only logs when the request succeeds.
		param["userID"] = UserSession.DFHKOPMBMEE().GEHIGCPNMJO;
		Api.Request( "shop/deleteSettlement" , param , response => Debug.logger.Log("DeletePurchase Success") );
	}

	public void OnClickDebug() {
		// After SetMenuActive, m_IsMenuOpen holds the new state, so this block runs only when the
		// menu has just opened.
		SetMenuActive(!m_IsMenuOpen);
		if( m_IsMenuOpen ) {
			SoundManager.UninstallMusic();
			SoundManager.InstallMusic(false);
			SoundManager.SetVolume();
			UserSession.DNKOAIICFOL(null);
			if( m_DebugObject != null ) Destroy( m_DebugObject );
		}
	}

	/// <summary>
	/// Returns true only for SceneId.Boot, after starting to load the "Boot" scene; for any other
	/// scene it loads nothing.
	/// </summary>
	public static bool ReturnBootScene(SceneId scene) {
		if( scene != SceneId.Boot ) return false;
		AppEnvironment.LoadScene("Boot");
		return true;
	}

	private void SetMenuActive(bool isActive) {
		// The assignment inside the call keeps m_IsMenuOpen and the panel's active state in step.
		m_Menu.gameObject.SetActive(m_IsMenuOpen=isActive);
	}
}
