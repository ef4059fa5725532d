/*
 * Shows a detail popup for one card. It instantiates a card display under a root transform, fills
 * the name and skill labels from the card's master row, sets two effect texts, and then opens the
 * popup. Open only starts the coroutine, so the popup appears after the card display has loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupGachaDisChargeDetail : PopupBase
{
    [SerializeField]
    private Text m_CardSubNameLbl;
    [SerializeField]
    private Text m_CardNameLbl;
    [SerializeField]
    private Text m_SkillNameLbl;
    [SerializeField]
    private Text m_SkillContentLbl;
    [SerializeField]
    private Text m_SpecialSkillContentLbl;
    [SerializeField]
    private Transform m_CardInfoRoot;
    [SerializeField]
    private CardInfo m_CardInfoPrefabObj;

    private const string SubNameFormat = "[{0}]";

	public void Open(string resKey, uint cardid, string specialEffectText, string effectText )
    {
        StartCoroutine(CoOpen(resKey, cardid, specialEffectText, effectText));
    }

    private IEnumerator CoOpen(string resKey, uint cardid, string specialEffectText, string effectText )
    {
        CardInfo obj = Instantiate(m_CardInfoPrefabObj);
        // Waits for the card display to finish initialising before it is positioned and shown.
        yield return obj.InitSetCoroutine(cardid, 0);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.SetParent(m_CardInfoRoot, false);
        var cardData = MasterTable<CardMaster>.Lookup(cardid.ToString());
        // When no master row matches the id, the name and skill labels keep whatever text they had
        // before.
        if (cardData != null)
        {
            if (!string.IsNullOrEmpty(cardData.Nickname))
            {
                m_CardSubNameLbl.text = string.Format(SubNameFormat, cardData.Nickname);
            }
            else
            {
                m_CardSubNameLbl.text = string.Empty;
            }
            m_CardNameLbl.text = cardData.CardName;
            m_SkillNameLbl.text = cardData.SkillName;
        }
        
        m_SpecialSkillContentLbl.text = specialEffectText;
        // The special-effect label is hidden when its text is null or empty.
        m_SpecialSkillContentLbl.gameObject.SetActive(!string.IsNullOrEmpty(specialEffectText));
        m_SkillContentLbl.text = effectText;

        // Set before the popup shows and cleared again in ClosePopup.
        ScreenManager.FlagIsTransitionLightFilter = true;
        gameObject.SetActive(true);
        // The close callback goes through ClosePopup so that the flag reset and the sound also
        // run.
        Open(resKey, () => ClosePopup());
    }

    public void ClosePopup()
    {
        ScreenManager.FlagIsTransitionLightFilter = false;
        SoundManager.PlaySE( 6u, false );
        Close();
    }
}
