/*
 * Loads every asset for an announcement screen, then starts its animation. LoadElnotecAnnounce
 * sizes three per-card arrays to the card list and runs LoadChara and LoadBG one after the other.
 * It then loads a key image and a text texture, and every load callback adds its key to
 * m_uKetList. Sound, the fade-in and AnimationRun start only after all of these loads finish.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class EventAnnounce : BaseMenu {


  //================================================================================
	// テンガ版アナウンス
	//================================================================================
	IEnumerator LoadElnotecAnnounce() {


		//========================
		//カード画像読み込み
		//========================
		m_CardList = new Sprite[m_DataAnnounce.m_DataCardList.Count];
		// One slot per card, indexed like m_DataCardList, so LoadChara can fill each slot by loop
		// position.
		m_CardNameList = new Sprite[m_DataAnnounce.m_DataCardList.Count];
		m_BushoBlurRenderTextures = new RenderTexture[m_DataAnnounce.m_DataCardList.Count];
		m_uKetList = new List<ulong>();
	

		yield return StartCoroutine( LoadChara() );
		yield return StartCoroutine( LoadBG() );


		yield return StartCoroutine(SpriteLoader.LoadSpriteSlot47(m_DataAnnounce.m_KeyDataItemIDElnotec,
							(k_akey, key_finger, sp) => {
								m_KeyImg.sprite = sp;
								m_KeyImg.SetNativeSize();
								m_uKetList.Add(k_akey);
							}));

		//========================
		//テキスト読み込み
		//========================
		yield return StartCoroutine(
			SpriteLoader.LoadSpriteSlot48(m_DataAnnounce.m_TextDataItemIDElnotec, 
				(k_akey, key_finger, sp) => {
					// A null text sprite leaves the material's texture unchanged, but its key is
					// still recorded below.
					if (sp != null) {
						m_TextMaterial.mainTexture = sp.texture;
					}
					m_uKetList.Add(k_akey);
				}
			)
		);

		m_KeyImg.gameObject.SetActive(false);
		SoundManager.PlayBGM(BuildConfig.SceneId.Eventnotice);
		SoundManager.UninstallStoryVoice();
		SoundManager.InstallVoice( SoundManager.VoiceCategory.ElnotecMV_00, null );
		ScreenManager.FadeIn(()=>{});

		m_AnimCoroutine = AnimationRun();
		StartCoroutine(m_AnimCoroutine);

	}

	IEnumerator LoadChara() {


		for(int i=0; i<m_DataAnnounce.m_DataCardList.Count; i++) {
			CardVoice cardData = m_DataAnnounce.m_DataCardList[i];
			yield return StartCoroutine(
				SpriteLoader.LoadSpriteSlot22(cardData.CardId, (k_akey, key_finger, sp) => {m_CardList[i] = sp; m_uKetList.Add(k_akey);})
			);

			// The name sprite loads only when a CardMaster row exists; otherwise that card's
			// m_CardNameList slot stays null.
			CardMaster bushoData = MasterTable<CardMaster>.Lookup(cardData.CardId.ToString());
			if(bushoData != null) {
				yield return StartCoroutine(
					SpriteLoader.LoadSpriteSlot46(bushoData.CharaId, (k_akey, key_finger, sp) => {m_CardNameList[i] = sp; m_uKetList.Add(k_akey);})
				);
			}

			// Puts the card sprite loaded above on the blur base image, which is then rendered
			// into a render texture at half the default width and height.
			ImageHelper.SetAtlasSprite(m_BushoStandBlurBaseImg, m_CardList[i], false);
			yield return RenderTextureCreate.CreateRenderTextureCoroutine(
				m_BushoStandBlurBaseImg.gameObject
				, (rt, go, size) => { m_BushoBlurRenderTextures[i] = rt; }
				, true
				, null
				, true
				, 1
				, (RENDER_TEXTURE_DEF_SIZE_X/2)
				, (RENDER_TEXTURE_DEF_SIZE_Y/2)
			);
			yield return null;
		}
	}

}
