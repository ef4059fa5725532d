/*
 * Drives the menu title area and button bar of CommonUI through small helper objects whose methods
 * each take the owning CommonUI and write straight into its fields. LayoutSetter and TitleContext
 * both switch m_Root on or off and then assign one sprite from m_Atlas to m_MenuTitleIcon through
 * ImageHelper.SetAtlasSprite. LayoutSetter takes the sprite name from the TitleEntries row for its
 * kind, while TitleContext also writes its Title into m_MenuTitle and gets the name from a lookup
 * keyed by TitleId. TextLookup only copies a name out of AreaIconNames into its own LabelText, and
 * ButtonEnableContext sets the active state of listed buttons in m_ButtonGroup and then of m_Home.
 * Because these methods write the same owner fields, whichever of them runs last decides the
 * root's visibility, the title text and the icon.
 */
using UnityEngine;

public partial class CommonUI : CommonBehaviour<CommonUI> {
    private sealed partial class LayoutSetter {
        /// <summary>
        /// Every LayoutSetter method follows the same two steps: set the owner's root active or
        /// inactive, then read the TitleEntries row at index (int)kind and pass one of its sprite
        /// names to ImageHelper.SetAtlasSprite with the owner's atlas. The methods differ only in
        /// the visibility flag, which entry accessor supplies the name, and the final boolean
        /// passed on. A kind whose integer value is outside the table fails at the index before any
        /// sprite is set, but after the root has already been switched.
        /// </summary>
        internal void ShowMenuIcon(CommonUI owner) {
            // Visibility is switched first, so the root stays in its new state even if the lookup
            // or sprite call below fails.
            owner.m_Root.SetActive(true);
            CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, entry.ReadValue2(), false);
        }

        internal void ShowAltMenuIcon(CommonUI owner) {
            owner.m_Root.SetActive(true);
            CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, entry.ReadValue3(), false);
        }

        /// <summary>
        /// Hiding still assigns a sprite; the root goes inactive but the icon keeps the ReadValue4
        /// name until another method here replaces it.
        /// </summary>
        internal void HideMenuIcon(CommonUI owner) {
            owner.m_Root.SetActive(false);
            CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, entry.ReadValue4(), false);
        }

        /// <summary>
        /// Same sprite and same last argument as ShowMenuIcon (ReadValue2 with false); only the
        /// root's active state differs, so this pair toggles visibility without changing the icon.
        /// </summary>
        internal void HideDefaultMenuIcon(CommonUI owner) {
            owner.m_Root.SetActive(false);
            CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, entry.ReadValue2(), false);
        }

        /// <summary>
        /// Uses GetIconNameE with false; HideBadgeOutline uses the same name with true, so those
        /// two differ in both visibility and the last argument.
        /// </summary>
        internal void ShowBadgeIcon(CommonUI owner) {
            owner.m_Root.SetActive(true);
            CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, entry.GetIconNameE(), false);
        }

        /// <summary>
        /// Hides the root and switches the icon to ReadValue10, a different name from the one
        /// ShowBadgeIcon sets.
        /// </summary>
        internal void HideBadgeIcon(CommonUI owner) {
            owner.m_Root.SetActive(false);
            CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, entry.ReadValue10(), false);
        }

        internal void ShowLockedIcon(CommonUI owner) {
            owner.m_Root.SetActive(true);
            CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, entry.GetIconNameS(), false);
        }

        /// <summary>
        /// ShowHighlightedIcon and HideHighlightedIcon pass true as the last argument, unlike the
        /// menu and badge variants above, and they read different names (ReadValue5 versus
        /// GetIconNameL).
        /// </summary>
        internal void ShowHighlightedIcon(CommonUI owner) {
            owner.m_Root.SetActive(true);
            CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, entry.ReadValue5(), true);
        }

        internal void HideHighlightedIcon(CommonUI owner) {
            owner.m_Root.SetActive(false);
            CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, entry.GetIconNameL(), true);
        }

        internal void ShowOutlinedIcon(CommonUI owner) {
            owner.m_Root.SetActive(true);
            CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, entry.GetIconNameC(), true);
        }

        internal void HideBadgeOutline(CommonUI owner) {
            owner.m_Root.SetActive(false);
            CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, entry.GetIconNameE(), true);
        }

        /// <summary>
        /// Reads GetIconNameL like HideHighlightedIcon but passes false instead of true.
        /// </summary>
        internal void HideMarkedMenuIcon(CommonUI owner) {
            owner.m_Root.SetActive(false);
            CommonUI.KeyValueEntry entry = CommonUI.TitleEntries[(int)kind];
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, entry.GetIconNameL(), false);
        }
    }

    /// <summary>
    /// Holds a title string and a category id that its methods push into the owner. Every method
    /// runs the same three steps: set the root's active state, write Title into m_MenuTitle.text,
    /// then set a sprite whose name comes from GetAreaLabel, GetTitleLabel or LookupCommonString
    /// keyed by TitleId. Methods sharing the same visibility, lookup and boolean have identical
    /// effects, for example ShowTitledIcon, ShowTitledIconAlt, ShowTitledIconLinked,
    /// ShowTitledIconMarked and ShowTitledIconMarkedAlt; editing one does not change the others.
    /// </summary>
    private sealed class TitleContext {
        /// <summary>
        /// Must be assigned before any method is called, since every call writes it to the owner's
        /// text unconditionally, including the Hide methods.
        /// </summary>
        internal string Title;
        /// <summary>
        /// Category passed to GetAreaLabel, GetTitleLabel or LookupCommonString to get the sprite
        /// name; what each returns for a given category is decided outside this class.
        /// </summary>
        internal CommonUI.ContentCategory TitleId;

        internal void ShowTitledIcon(CommonUI owner) {
            owner.m_Root.SetActive(true);
            // Text is written before the sprite and regardless of visibility; every Hide method
            // below does the same.
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetAreaLabel(TitleId), true);
        }

        /// <summary>
        /// Hides the root but still writes the title and the GetTitleLabel sprite with true;
        /// HideTitledCountFlagged, HideTitledCountAlt and HideTitledCountPlain do exactly the same.
        /// </summary>
        internal void HideTitledCountIcon(CommonUI owner) {
            owner.m_Root.SetActive(false);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetTitleLabel(TitleId), true);
        }

        internal void ShowTitledIconAlt(CommonUI owner) {
            owner.m_Root.SetActive(true);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetAreaLabel(TitleId), true);
        }

        /// <summary>
        /// LookupCommonString path with false; ShowTitledBadgeAlt and ShowTitledBadgePlain match
        /// it, while ShowTitledBadgeFlagged, ShowTitledBadgeOn and ShowTitledBadgeLinked pass true.
        /// </summary>
        internal void ShowTitledBadge(CommonUI owner) {
            owner.m_Root.SetActive(true);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.LookupCommonString(TitleId), false);
        }

        /// <summary>
        /// Hide with GetAreaLabel and false, the same effect as HideTitledIconAlt and
        /// HideTitledIconLinked; the Flagged, FlaggedAlt, On and Bare hide variants pass true
        /// instead.
        /// </summary>
        internal void HideTitledIcon(CommonUI owner) {
            owner.m_Root.SetActive(false);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetAreaLabel(TitleId), false);
        }

        internal void HideTitledIconAlt(CommonUI owner) {
            owner.m_Root.SetActive(false);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetAreaLabel(TitleId), false);
        }

        internal void ShowTitledIconLinked(CommonUI owner) {
            owner.m_Root.SetActive(true);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetAreaLabel(TitleId), true);
        }

        /// <summary>
        /// Show with GetTitleLabel and false, matching ShowTitledCountPlain; ShowTitledCountFlagged
        /// is the show variant that passes true.
        /// </summary>
        internal void ShowTitledCount(CommonUI owner) {
            owner.m_Root.SetActive(true);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetTitleLabel(TitleId), false);
        }

        internal void HideTitledIconLinked(CommonUI owner) {
            owner.m_Root.SetActive(false);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetAreaLabel(TitleId), false);
        }

        /// <summary>
        /// Show with GetAreaLabel and false; ShowTitledIconPlainAlt, ShowTitledIconLinkedOff and
        /// ShowTitledIconBare have the same body.
        /// </summary>
        internal void ShowTitledIconPlain(CommonUI owner) {
            owner.m_Root.SetActive(true);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetAreaLabel(TitleId), false);
        }

        internal void ShowTitledIconPlainAlt(CommonUI owner) {
            owner.m_Root.SetActive(true);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetAreaLabel(TitleId), false);
        }

        internal void ShowTitledCountFlagged(CommonUI owner) {
            owner.m_Root.SetActive(true);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetTitleLabel(TitleId), true);
        }

        internal void ShowTitledBadgeAlt(CommonUI owner) {
            owner.m_Root.SetActive(true);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.LookupCommonString(TitleId), false);
        }

        internal void HideTitledCountFlagged(CommonUI owner) {
            owner.m_Root.SetActive(false);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetTitleLabel(TitleId), true);
        }

        internal void HideTitledIconFlagged(CommonUI owner) {
            owner.m_Root.SetActive(false);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetAreaLabel(TitleId), true);
        }

        internal void HideTitledIconFlaggedAlt(CommonUI owner) {
            owner.m_Root.SetActive(false);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetAreaLabel(TitleId), true);
        }

        internal void ShowTitledBadgeFlagged(CommonUI owner) {
            owner.m_Root.SetActive(true);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.LookupCommonString(TitleId), true);
        }

        /// <summary>
        /// Hide with GetTitleLabel and false; HideTitledCountBare is the only other method here
        /// with that combination.
        /// </summary>
        internal void HideTitledCount(CommonUI owner) {
            owner.m_Root.SetActive(false);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetTitleLabel(TitleId), false);
        }

        internal void HideTitledCountAlt(CommonUI owner) {
            owner.m_Root.SetActive(false);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetTitleLabel(TitleId), true);
        }

        internal void ShowTitledBadgeOn(CommonUI owner) {
            owner.m_Root.SetActive(true);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.LookupCommonString(TitleId), true);
        }

        internal void HideTitledIconOn(CommonUI owner) {
            owner.m_Root.SetActive(false);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetAreaLabel(TitleId), true);
        }

        internal void ShowTitledBadgeLinked(CommonUI owner) {
            owner.m_Root.SetActive(true);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.LookupCommonString(TitleId), true);
        }

        internal void ShowTitledIconLinkedOff(CommonUI owner) {
            owner.m_Root.SetActive(true);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetAreaLabel(TitleId), false);
        }

        /// <summary>
        /// The only hide on the LookupCommonString path that passes false; HideTitledBadgeFlagged,
        /// HideTitledBadgeOn and HideTitledBadgeBare pass true.
        /// </summary>
        internal void HideTitledBadge(CommonUI owner) {
            owner.m_Root.SetActive(false);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.LookupCommonString(TitleId), false);
        }

        internal void ShowTitledCountPlain(CommonUI owner) {
            owner.m_Root.SetActive(true);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetTitleLabel(TitleId), false);
        }

        internal void HideTitledCountPlain(CommonUI owner) {
            owner.m_Root.SetActive(false);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetTitleLabel(TitleId), true);
        }

        internal void ShowTitledBadgePlain(CommonUI owner) {
            owner.m_Root.SetActive(true);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.LookupCommonString(TitleId), false);
        }

        internal void HideTitledBadgeFlagged(CommonUI owner) {
            owner.m_Root.SetActive(false);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.LookupCommonString(TitleId), true);
        }

        internal void HideTitledBadgeOn(CommonUI owner) {
            owner.m_Root.SetActive(false);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.LookupCommonString(TitleId), true);
        }

        internal void ShowTitledIconBare(CommonUI owner) {
            owner.m_Root.SetActive(true);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetAreaLabel(TitleId), false);
        }

        internal void HideTitledIconBare(CommonUI owner) {
            owner.m_Root.SetActive(false);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetAreaLabel(TitleId), true);
        }

        internal void HideTitledBadgeBare(CommonUI owner) {
            owner.m_Root.SetActive(false);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.LookupCommonString(TitleId), true);
        }

        internal void HideTitledCountBare(CommonUI owner) {
            owner.m_Root.SetActive(false);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetTitleLabel(TitleId), false);
        }

        internal void ShowTitledIconMarked(CommonUI owner) {
            owner.m_Root.SetActive(true);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetAreaLabel(TitleId), true);
        }

        internal void ShowTitledIconMarkedAlt(CommonUI owner) {
            owner.m_Root.SetActive(true);
            owner.m_MenuTitle.text = Title;
            ImageHelper.SetAtlasSprite(owner.m_MenuTitleIcon, owner.m_Atlas, CommonUI.GetAreaLabel(TitleId), true);
        }
    }

    /// <summary>
    /// Resolves a name for LabelId from CommonUI.AreaIconNames into LabelText. All forty
    /// SetLabelText methods have the same body: each reads the array at (int)LabelId and overwrites
    /// LabelText, so calling any one of them, or the same one twice, leaves the same LabelText for
    /// a given LabelId.
    /// </summary>
    private sealed class TextLookup {
        /// <summary>
        /// Indexes AreaIconNames by its integer value; a negative value or one at or past the
        /// table's length fails at the index, and LabelText keeps its previous value because the
        /// read happens before the store.
        /// </summary>
        internal CommonUI.ContentCategory LabelId;
        /// <summary>
        /// Holds the last resolved name; nothing in this class pushes it to a UI element.
        /// </summary>
        internal string LabelText;

        internal void SetLabelText01(CommonUI owner) {
            // Example: with LabelId cast to 3, LabelText becomes AreaIconNames[3]; a later call
            // after LabelId changes replaces it.
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText02(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText03(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText04(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText05(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText06(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText07(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText08(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText09(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText10(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText11(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText12(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText13(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText14(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText15(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText16(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText17(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText18(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText19(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText20(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText21(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText22(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText23(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText24(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText25(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText26(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText27(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText28(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText29(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText30(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText31(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText32(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText33(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText34(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText35(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText36(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText37(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText38(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText39(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }

        internal void SetLabelText40(CommonUI owner) {
            LabelText = CommonUI.AreaIconNames[(int)LabelId];
        }
    }

    private sealed partial class ButtonEnableContext {
        /// <summary>
        /// Buttons to switch; each value is cast to int and used as the index passed to
        /// owner.m_ButtonGroup.GetContent. A null array throws at the Length check before the home
        /// object is touched.
        /// </summary>
        internal CommonUI.ButtonKind[] ButtonIds;
        /// <summary>
        /// Applied to every button the loop visits; the home object's state is fixed by which
        /// method is chosen, not by this flag.
        /// </summary>
        internal bool IsVisible;

        /// <summary>
        /// Starts at index 1, so ButtonIds[0] keeps whatever active state it had. Example:
        /// ButtonIds {A, B, C} with IsVisible false hides B and C, leaves A alone, then shows home;
        /// with zero or one ids only the home object changes.
        /// </summary>
        internal void ApplyButtonStateSkipFirstShowHome(CommonUI owner) {
            for (int i = 1; i < ButtonIds.Length; i++) {
                // An exception for any id stops the loop, so later buttons and the home object
                // keep their previous state.
                owner.m_ButtonGroup.GetContent((int)ButtonIds[i]).gameObject.SetActive(IsVisible);
            }
            // Home is set after the loop, so it changes only once every listed button has been
            // processed.
            owner.m_Home.SetActive(true);
        }

        /// <summary>
        /// Same as the method above but from index 0, so every listed button follows IsVisible;
        /// with an empty array only home is shown.
        /// </summary>
        internal void ApplyButtonStateAllShowHome(CommonUI owner) {
            for (int i = 0; i < ButtonIds.Length; i++) {
                owner.m_ButtonGroup.GetContent((int)ButtonIds[i]).gameObject.SetActive(IsVisible);
            }
            owner.m_Home.SetActive(true);
        }

        /// <summary>
        /// Skips ButtonIds[0] like ApplyButtonStateSkipFirstShowHome, then hides home instead of
        /// showing it.
        /// </summary>
        internal void ApplyButtonStateSkipFirstHideHome(CommonUI owner) {
            for (int i = 1; i < ButtonIds.Length; i++) {
                owner.m_ButtonGroup.GetContent((int)ButtonIds[i]).gameObject.SetActive(IsVisible);
            }
            owner.m_Home.SetActive(false);
        }
    }
}
