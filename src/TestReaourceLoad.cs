/*
 * Test component whose four IMGUI buttons load character sprites, release them by key, drop sprite
 * references and unload unused assets. Load starts one coroutine per slot, and each callback
 * stores its sprite in m_sprites, records its key in m_listObjectKeys and shows the sprite on
 * m_Img. Start must run first to create that array and list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TestReaourceLoad : MonoBehaviour
{
    /// <summary>
    /// Read by loadSprites, indexed by slot.
    /// </summary>
    private uint[] characterIds = new uint[] {10001,20001,30001,40001,50001,80001};

    private Sprite[] m_sprites;
    [SerializeField]
    private Image m_Img;

    private List<ulong> m_listObjectKeys;
    private List<ulong> m_listObjectKeys2;
    private List<ulong> m_listObjectKeys3;

	// Use this for initialization
	void Start ()
	{
	    m_sprites = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
        m_listObjectKeys = new List<ulong>();
	}

    private void OnGUI()
    {
        if (GUI.Button(new Rect(0.0f, 0.0f, 100.0f, 100.0f), "Load"))
        {
            loadSprites();
        }

        if (GUI.Button(new Rect(0.0f, 100.0f, 100.0f, 100.0f), "release object"))
        {
            releaseObjects();
        }

        if (GUI.Button(new Rect(0.0f, 200.0f, 100.0f, 100.0f), "release sprite"))
        {
            releaseSprites();
        }

        if (GUI.Button(new Rect(0.0f, 300.0f, 100.0f, 100.0f), "ReleaseAssets"))
        {
            releaseAssets();
        }

    }

    private void loadSprites()
    {
        for (int i = 0; i < BattleConfig.s_READONLY_CHARA_MAX; i++)
        {
    		uint characterId = characterIds[i];

            // load
            requestSprite(characterId, i, m_sprites, m_listObjectKeys, () => { });
        }
    }

    /// <summary>
    /// slotIndex is captured per call, so each callback fills its own slot even if loads finish out
    /// of order.
    /// </summary>
    private void requestSprite(uint characterId, int slotIndex, Sprite[] targetSprites, List<ulong> loadedIds, Action onLoaded)
    {
        StartCoroutine(SpriteLoader.BJLAKGCGHIK(
            characterId,
            (key, state, sprite) =>
            {
                targetSprites[slotIndex] = sprite;

                loadedIds.Add( key );

                if( onLoaded != null )
                {
                    onLoaded();
                }
                // Each completion overwrites m_Img, so it shows whichever sprite finished last.
                this.m_Img.sprite = sprite;
            }
        ));
    }

    private void releaseAssets()
    {
        Resources.UnloadUnusedAssets();
    }

    private void releaseObjects()
    {
        for (int i = 0; i < m_listObjectKeys.Count; i += 1)
        {
            SpriteLoader.ReleaseAsset(m_listObjectKeys[i]);
        }
    }

    /// <summary>
    /// Dropping these references lets Resources.UnloadUnusedAssets in releaseAssets free the
    /// sprites.
    /// </summary>
    private void releaseSprites()
    {
        for (int i = 0; i < m_sprites.Length; i += 1)
        {
            m_sprites[i] = null;
        }
    }

}
