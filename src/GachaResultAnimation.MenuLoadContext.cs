/*
 * Tears down the shared render-texture setup and then switches to another menu scene, with one
 * method per destination and all of them reading the same parameter dictionary. Every loader in
 * the nested context runs the same three steps in the same order: release the render texture,
 * destroy the singleton object that owns it, then ask the scene manager to load a menu with the
 * stored parameters and a boolean flag. The caller must assign the dictionary before calling a
 * loader, since each one hands it on without changing it. The two enums beside the context
 * describe a battle mode and the animation's play state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq.Expressions;


public partial class GachaResultAnimation : BaseMenu
{

	private sealed partial class MenuLoadContext
	{
		/// <summary>
		/// Shared by every loader and passed as is to UnitySceneManager.LoadMenu. It stays null
		/// until assigned and nothing here checks it, so whatever LoadMenu does with null applies.
		/// </summary>
		internal System.Collections.Generic.Dictionary<string, object> LoadParameters;

		/// <summary>
		/// Loaders differ only in the SceneId and the final flag. To add a destination, copy one
		/// and keep its three steps in this order.
		/// </summary>
		internal void LoadMenuSlot01()
		{
			// Texture cleanup runs first, while
			// SingletonMonoBehaviour<RenderTextureCreate>.Instance still refers to a live object.
			// Swapping it with the next line would run it after Destroy had been requested.
			RenderTextureCreate.DeleteRenderTexture();
			// Unity defers Object.Destroy to the end of the current frame, so the object still
			// exists while LoadMenu runs on the next line and is gone once the frame ends.
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			// The third argument is false here. Loaders differ in this flag: for example,
			// LoadMenuSlot03 passes true for its scene.
			UnitySceneManager.LoadMenu(SceneId.JAPKDDHGOCD, this.LoadParameters, false);
		}

		internal void LoadMenuSlot02()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.ELLKILMHMBM, this.LoadParameters, false);
		}

		internal void LoadMenuSlot03()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.DFACGJJFGNF, this.LoadParameters, true);
		}

		internal void LoadSkinShipCardStatus()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			// Loads the same scene as LoadSkinShipCardStatusAlt. The only difference is that this
			// call passes true where that one passes false.
			UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, this.LoadParameters, true);
		}

		internal void LoadMenuSlot04()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.CPLMJGOIEGI, this.LoadParameters, false);
		}

		internal void LoadMenuSlot05()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.HGBHPHFIGPF, this.LoadParameters, true);
		}

		internal void LoadMenuSlot06()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.MFBPOMPFBPM, this.LoadParameters, true);
		}

		internal void LoadStageBattleSelectMenu()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.MenuStageBattleSelect, this.LoadParameters, false);
		}

		internal void LoadMenuSlot07()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.ENJNABKMDAB, this.LoadParameters, false);
		}

		internal void LoadMenuSlot08()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.KDEBHCFMFEN, this.LoadParameters, true);
		}

		internal void LoadMenuSlot09()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.HLOILEDJPHH, this.LoadParameters, false);
		}

		internal void LoadGachaResultMenu()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.GachaResult, this.LoadParameters, true);
		}

		internal void LoadMenuSlot10()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.JAIPHKNOFED, this.LoadParameters, false);
		}

		internal void LoadUserProfileMenu()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.OptionUserProfile, this.LoadParameters, false);
		}

		internal void LoadMenuSlot11()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			// Uses the same SceneId as LoadMenuSlot06, which passes true. This one passes false,
			// so choosing between the two selects only the flag.
			UnitySceneManager.LoadMenu(SceneId.MFBPOMPFBPM, this.LoadParameters, false);
		}

		internal void LoadMenuSlot12()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.MGLJMHNGFMK, this.LoadParameters, false);
		}

		internal void LoadArmySelectMenu()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.ArmySelect, this.LoadParameters, false);
		}

		internal void LoadMenuSlot13()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.OMOBFFCGIDC, this.LoadParameters, true);
		}

		internal void LoadMenuSlot14()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.ANJFCNDIMIE, this.LoadParameters, true);
		}

		internal void LoadMenuSlot15()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.LBOANHPJPDB, this.LoadParameters, true);
		}

		internal void LoadMenuSlot16()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.HPGMGCOMJNN, this.LoadParameters, false);
		}

		internal void LoadMenuSlot17()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.LKODLIOKCFG, this.LoadParameters, false);
		}

		internal void LoadMenuSlot18()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.CMEJDNPEFEL, this.LoadParameters, false);
		}

		internal void LoadSkinShipCardStatusAlt()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			// This is the false-flag twin of LoadSkinShipCardStatus. Both release the texture and
			// destroy the singleton before loading SkinShipCardStatus.
			UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, this.LoadParameters, false);
		}

		internal void LoadMenuSlot19()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.BBFIDPDDKIJ, this.LoadParameters, true);
		}

		internal void LoadMenuSlot20()
		{
			RenderTextureCreate.DeleteRenderTexture();
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
			UnitySceneManager.LoadMenu(SceneId.FINOIJAMNOE, this.LoadParameters, false);
		}
	}

    /// <summary>
    /// Declared without explicit values, so None is 0, Single is 1 and Multi is 2. A BattleMode
    /// field left at its default reads as None.
    /// </summary>
    public enum BattleMode
    {
        None,
        Single,
        Multi
    }

    /// <summary>
    /// Starts at 1, so END becomes 2. The default value 0 of an uninitialised AnimationPhase field
    /// matches neither named member, so code testing for PLAYING or END sees neither until one is
    /// assigned.
    /// </summary>
    private enum AnimationPhase
    {
        PLAYING = 1,
        END
    }
}
