/*
 * Fills one credits entry from a ColumnTextParser: a centered line above left and right columns.
 * It also builds TotalHeight from padding constants. Set activates the centered text only when it
 * has content. Set then moves each non-empty column down to sit just below the centered block.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CreditItem : MonoBehaviour
{
    private const float CTItemPaddingTop = 24f;

    private const float CTItemPaddingPerLine = 34f;

    private const float CTItemPaddingBetween = 9f;

    [SerializeField]
    private Text m_txtCenter;

    [SerializeField]
    private Text m_txtLeft;

    [SerializeField]
    private Text m_txtRight;

    /// <summary>
    /// Vertical extent in local units, built up step by step inside Set.
    /// </summary>
    public float TotalHeight { get; private set; }

    public void Set(ColumnTextParser fmRY)
    {
        this.m_txtCenter.text = fmRY.CurrentLine;
        this.m_txtLeft.text = fmRY.FirstColumn;
        this.m_txtRight.text = fmRY.SecondColumn;
        if (!string.IsNullOrEmpty(fmRY.CurrentLine))
        {
            // Center block height is 24 plus 34 per '\n'; one '\n' gives 24 + 34 = 58.
            this.TotalHeight = CTItemPaddingTop;
            string text = fmRY.CurrentLine;
            this.TotalHeight = this.TotalHeight + (float)text.Count((char L) => L == '\n') * CTItemPaddingPerLine;
            this.m_txtCenter.gameObject.SetActive(true);
        }

        if (!string.IsNullOrEmpty(fmRY.FirstColumn))
        {
            // A gap of 9 comes before the columns, so 58 + 9 = 67 puts the columns at y = -67.
            this.TotalHeight = this.TotalHeight + CTItemPaddingBetween;
            this.vectorTemp.Set(this.m_txtLeft.transform.localPosition.x, -this.TotalHeight, this.m_txtLeft.transform.localPosition.z);
            this.m_txtLeft.transform.localPosition = this.vectorTemp;
        }

        if (!string.IsNullOrEmpty(fmRY.SecondColumn))
        {
            // The right column takes the current total, which includes the gap only when the left
            // column has text.
            this.vectorTemp.Set(this.m_txtRight.transform.localPosition.x, -this.TotalHeight, this.m_txtRight.transform.localPosition.z);
            this.m_txtRight.transform.localPosition = this.vectorTemp;
        }

        if (!string.IsNullOrEmpty(fmRY.FirstColumn))
        {
            // Adds the left column's own height: a top padding plus 34 per line beyond the first;
            // a single-line column (no '\n') adds only the padding, so 24 + 0 * 34 gives 24. The
            // right column's line count never affects the total.
            this.TotalHeight = this.TotalHeight + (CTItemPaddingTop + (float)fmRY.FirstColumn.Count((char L) => L == '\n') * CTItemPaddingPerLine);
        }
    }

    /// <summary>
    /// Reused scratch vector for writing positions.
    /// </summary>
    private Vector3 vectorTemp = new Vector3();
}
