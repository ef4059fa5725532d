/*
 * Wraps text for a Unity UI Text by inserting its own line breaks, keeping closing punctuation and
 * small kana with the character before them and opening brackets with the character after them.
 * The stored string is cut into chunks, each chunk is measured by assigning it to the Text and
 * reading preferredWidth, and a newline goes before any chunk that would push the running width
 * past the rect width. Formatting runs when GetText supplies a string and whenever the rect is
 * resized; the result then replaces the Text's contents, which measuring overwrites along the way.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
[ExecuteInEditMode]
public class HyphenationJpn : UIBehaviour
{
    [SerializeField]
    [TextArea(3, 10)]
    private string text;

    private RectTransform cachedRectTransform;
    private Text cachedTextComponent;

    /// <summary>
    /// Tags removed before measuring so that rich-text markup adds no width.
    /// </summary>
    private static readonly string RICH_TEXT_REPLACE = "(\\<color=.*\\>|</color>|\\<size=.n\\>|</size>|<b>|</b>|<i>|</i>)";
    /// <summary>
    /// A chunk never ends just before one of these, so they stay attached to the preceding
    /// character.
    /// </summary>
    private static readonly char[] CLOSING_CHARS = ",)]｝、。）〕〉》」』】〙〗〟’”｠»ァィゥェォッャュョヮヵヶっぁぃぅぇぉっゃゅょゎ‐゠–〜ー?!！？‼⁇⁈⁉・:;。.".ToCharArray();
    /// <summary>
    /// A chunk never ends right after one of these, so they stay attached to the following
    /// character.
    /// </summary>
    private static readonly char[] OPENING_CHARS = "(（[｛〔〈《「『【〘〖〝‘“｟«".ToCharArray();
    /// <summary>
    /// Consecutive characters from this set stay in one chunk; a space is not listed, so it splits
    /// like any other non-ASCII character.
    /// </summary>
    private static readonly char[] ASCII_CHARS = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789<>=/().,".ToCharArray();

    private Text TextComponent
    {
        get
        {
            if (cachedTextComponent == null)
            {
                cachedTextComponent = GetComponent<Text>();
            }
            return cachedTextComponent;
        }
    }

    private RectTransform RectTransformComponent
    {
        get
        {
            if (cachedRectTransform == null)
            {
                cachedRectTransform = GetComponent<RectTransform>();
            }
            return cachedRectTransform;
        }
    }

    public float RectWidth
    {
        get
        {
            return RectTransformComponent.rect.width;
        }
        set
        {
            RectTransformComponent.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, value);
        }
    }

    public int FontSize
    {
        get
        {
            return TextComponent.fontSize;
        }
        set
        {
            TextComponent.fontSize = value;
        }
    }

    public Color TextColor
    {
        set
        {
            TextComponent.color = value;
        }
    }

    /// <summary>
    /// Stores the string so later resizes can reformat it, then formats it at once.
    /// </summary>
    public void GetText(string newText)
    {
        text = newText;
        InvokeHyphenationJpn(text);
    }

    protected override void OnRectTransformDimensionsChange()
    {
        base.OnRectTransformDimensionsChange();
        InvokeHyphenationJpn(text);
    }

    private void InvokeHyphenationJpn(string newText)
    {
        TextComponent.text = GetFormattedText(TextComponent, newText);
    }

    private string GetFormattedText(Text objectName, string newText)
    {
        if (string.IsNullOrEmpty(newText))
        {
            return string.Empty;
        }

        // The limit is this object's own rect width.
        float parentRectTransform = RectTransformComponent.rect.width;
        float spaceWidth = GetSpaceWidth(objectName);
        // With Overflow, preferredWidth is measured on one line, and the Text does not rewrap the
        // formatted result.
        objectName.horizontalOverflow = HorizontalWrapMode.Overflow;
        StringBuilder stringBuilder = new StringBuilder();

        // 現在のスペース幅を0とする
        float curSpaceWidth = 0;
        foreach (string word in GetWordList(newText))
        {
            // Width is added before the check, so a chunk that crosses the limit moves down: with
            // limit 100, running 90 and a chunk of 20, the total 110 triggers a newline and the
            // count restarts at 20.
            curSpaceWidth += GetTextWidth(objectName, word);
            // 改行の場合、カーソルを一番左に戻す
            if (word == Environment.NewLine)
            {
                curSpaceWidth = 0;
            }
            else
            {
                // 半角スペースの場合、スペース幅を加える
                if (word == " ")
                {
                    curSpaceWidth += spaceWidth;
                }
                // 幅以上の時は改行する
                if (curSpaceWidth > parentRectTransform)
                {
                    stringBuilder.Append(Environment.NewLine);
                    curSpaceWidth = GetTextWidth(objectName, word);
                }
            }
            // 1単語を追加する
            stringBuilder.Append(word);
        }
        return stringBuilder.ToString();
    }

    private float GetSpaceWidth(Text objectName)
    {
        // Space advance is a difference, e.g. "m m" at 30 and "mm" at 24 give 6.
        float withSpace = GetTextWidth(objectName, "m m");
        float withoutSpace = GetTextWidth(objectName, "mm");
        return withSpace - withoutSpace;
    }

    private float GetTextWidth(Text objectName, string message)
    {
        // Reads the cached field, which the TextComponent getter has already filled by the time
        // formatting runs.
        if (cachedTextComponent.supportRichText)
        {
            message = Regex.Replace(message, RICH_TEXT_REPLACE, string.Empty);
        }
        // Overwrites the displayed text; InvokeHyphenationJpn assigns the final string afterwards.
        objectName.text = message;
        return objectName.preferredWidth;
    }

    /// <summary>
    /// "「あい」" yields "「あ" and "い」": the break after あ comes from the opening bracket before it, and
    /// 」 suppresses a break before itself.
    /// </summary>
    private List<string> GetWordList(string tmpText)
    {
        List<string> words = new List<string>();
        StringBuilder line = new StringBuilder();
        char emptyChar = '\0';

        for (int i = 0; i < tmpText.Length; i++)
        {
            char currentChar = tmpText[i];
            // '\0' at either end is neither ASCII, opening nor closing.
            char nextChar = i < tmpText.Length - 1 ? tmpText[i + 1] : emptyChar;
            char preChar = i > 0 ? tmpText[i - 1] : emptyChar;

            line.Append(currentChar);

            // The last character always closes the final chunk.
            if ((IsAscii(currentChar) && IsAscii(preChar) && IsAscii(currentChar) && !IsAscii(preChar))
                || (!IsAscii(currentChar) && IsOpeningChar(preChar))
                || (!IsAscii(nextChar) && !IsClosingChar(nextChar) && !IsOpeningChar(currentChar))
                || i == tmpText.Length - 1)
            {
                words.Add(line.ToString());
                line = new StringBuilder();
            }
        }
        return words;
    }

    private static bool IsClosingChar(char character)
    {
        return Array.Exists(CLOSING_CHARS, c => c == character);
    }

    private static bool IsOpeningChar(char character)
    {
        return Array.Exists(OPENING_CHARS, c => c == character);
    }

    private static bool IsAscii(char character)
    {
        return Array.Exists(ASCII_CHARS, c => c == character);
    }
}
