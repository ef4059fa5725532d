/*
 * Shows localized text on the attached UI Text by looking up a stored key in TextLocalizer. The
 * key is serialized and can be changed through the Key property or the SetKey methods. Each
 * refresh method stops when there is no Text component or the key is unknown, then writes the
 * looked-up text into the component. Start performs the first refresh.
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Text))]
public class DownLoadTextGUI : MonoBehaviour
{
    [SerializeField, Header("--テキストキー")]
    private string m_Key;

    public string Key
    {
        get { return m_Key; } 
        // Setting Key here only stores it and leaves the displayed text unchanged; SetText stores
        // it and refreshes.
        set { m_Key = value; }
    }

    private Text m_TextComponent;
    public Text TextComponent
    {
        get
        {
            // The GetComponent result is cached after the first access, so later reads skip the
            // search.
            return m_TextComponent ?? (m_TextComponent = GetComponent<Text>());
        }
    }
	 
	public void UpdatText()
    { 
        // Unity's bool conversion also treats a destroyed component as missing.
        if ( ! TextComponent) return;
        if ( ! TextLocalizer.HasKey(m_Key)) return;
        
        string text = TextLocalizer.GetText(m_Key, string.Empty);
        if (text != string.Empty)
        {
            TextComponent.text = text;
        }

        TextComponent.text = text;
    }

	 
	public void ApplyText()
    { 
        if ( ! TextComponent) return;
        if ( ! TextLocalizer.HasKey(m_Key)) return;
        
        string text = TextLocalizer.GetText(m_Key, string.Empty);
        if (text != string.Empty)
        {
            TextComponent.text = text;
        }

        TextComponent.text = text;
    }

	 
	public void ApplyLocalizedText()
    { 
        if ( ! TextComponent) return;
        if ( ! TextLocalizer.HasKey(m_Key)) return;
        
        string text = TextLocalizer.GetText(m_Key, string.Empty);
        if (text != string.Empty)
        {
            TextComponent.text = text;
        }

        TextComponent.text = text;
    }

	 
    public string GetKey() { return m_Key; }
	 
    public string GetKeyValue() { return m_Key; }
	 
    public string GetKeyName() { return m_Key; }

	 
	public void ReloadText()
    { 
        if ( ! TextComponent) return;
        if ( ! TextLocalizer.HasKey(m_Key)) return;
        
        string text = TextLocalizer.GetText(m_Key, string.Empty);
        if (text != string.Empty)
        {
            TextComponent.text = text;
        }

        TextComponent.text = text;
    }

    /// <summary>
    /// Shows the text for the key set in the inspector once the object starts.
    /// </summary>
    private void Start()
    {
        UpdatText();
    }
	 
    public void SetText(string key)
    {
        // Passing the current key skips the lookup, so use ReloadText to refresh an unchanged key.
        if (m_Key == key) return;
        m_Key = key;
        UpdatText();

    }

	 
    public void SetKeyAndApply(string key)
    {
        if (m_Key == key) return;
        m_Key = key;
        ApplyText();

    }

	 
    public void SetKeyAndApplyLocalized(string key)
    {
        if (m_Key == key) return;
        m_Key = key;
        ApplyLocalizedText();

    }

	 
    public void SetKeyWithReload(string key)
    {
        if (m_Key == key) return;
        m_Key = key;
        ReloadText();

    }
}
