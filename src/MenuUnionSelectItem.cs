/*
 * Fills one army entry in a union selection menu (army name, description, and either a key sprite
 * or a staged story character) and forwards its button press to a stored callback. Init reads the
 * description from localized text or the record's Mode. InitUnionMove instead reads the record's
 * Description and MoveType and places a character under the character root.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class MenuUnionSelectItem : MonoBehaviour {
    /// <summary>
    /// The placeholder receives the localized army name, and the trailing suffix is drawn at size
    /// 30.
    /// </summary>
    private static readonly string ARMY_NAME_FORMAT = "{0}<size=30>軍</size>";
    private static readonly string ARMY_STAY_FORMAT = "union_battle_stay_button";
    private static readonly string ARMY_MOVE_FORMAT = "union_battle_move_button";
    public enum UnionItemKind {
        Select,
        Ever,
        Secret,
    }
    [HeaderAttribute("--キー画像")]
    [SerializeField]
    private Image m_KeyImage;
    [HeaderAttribute("--軍名")]
    [SerializeField]
    private Text m_ArmyNameText;
    [HeaderAttribute("--軍説明")]
    [SerializeField]
    private Text m_DiscText;
    [HeaderAttribute("--選択決定ボタンテキスト")]
    [SerializeField]
    private Text m_ButtonText;
    [HeaderAttribute("--キャラルート")]
    [SerializeField]
    private Transform m_CharaRoot;
    private Action m_Callback;
    private int m_Face;
    private int m_Form = 2;
    private Vector3 m_EverOrSecretCharaPos = new Vector3(0, -200, 0);
    public void Init(uint _armyID, Sprite _keySprite,Action _callback, MasterRecord2 data=null) {
        m_Callback = _callback;
        var icon = TextLocalizer.GetText("common_union_" + _armyID.ToString(), string.Empty);
        m_ArmyNameText.text = string.Format(ARMY_NAME_FORMAT, icon);
        // With no record, army ID 3 looks up "union_description_3". Otherwise the record's Mode is
        // shown.
        m_DiscText.text = (data == null) ? TextLocalizer.GetText(string.Format("union_description_{0}", _armyID), string.Empty) : data.Mode;
        m_KeyImage.sprite = _keySprite;
    }
    public void InitUnionMove(uint _armyID, StoryChara _keySprite, Action _callback, MasterRecord2 data) {
        m_Callback = _callback;
        // The image shows only if a sprite was assigned earlier, because this method never sets
        // one.
        m_KeyImage.gameObject.SetActive(m_KeyImage.sprite != null);
        var icon = TextLocalizer.GetText("common_union_" + _armyID.ToString(), string.Empty);
        m_ArmyNameText.text = string.Format(ARMY_NAME_FORMAT, icon);
        EventDisplay(data);
        StandChara(_keySprite);
    }
    private void EventDisplay(MasterRecord2 data) {
        // For Select or unlisted values, the button text keeps its current value.
        var type = (MenuUnionSelectItem.UnionItemKind)data.MoveType;
        m_DiscText.text = data.Description;
        switch (type) {
            case MenuUnionSelectItem.UnionItemKind.Ever:
                m_ButtonText.text = TextLocalizer.GetText(ARMY_STAY_FORMAT,"");
                break;
            case MenuUnionSelectItem.UnionItemKind.Secret:
                m_ButtonText.text = TextLocalizer.GetText(ARMY_MOVE_FORMAT,"");
                break;
            default:
                break;
        }
    }
    private void StandChara(StoryChara _keySprite) {
        // Passing true keeps the world position while reparenting. Show then places the character
        // at (0, -200, 0) with face 0 and form 2.
        _keySprite.transform.SetParent(m_CharaRoot, true);
        _keySprite.Show(m_Face, m_EverOrSecretCharaPos, m_Form, false);
    }
    public void OnClickButton() {
        // Before either init runs, the callback is null and a click does nothing.
        if (m_Callback != null)
            m_Callback();
    }
}
