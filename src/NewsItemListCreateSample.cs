/*
 * Builds a 50-item list through NewsItemListCreator on Start, passing a callback that labels each
 * item with its index and sizes it, plus a precomputed total height.
 */
using UnityEngine;
using UnityEngine.UI;
public class NewsItemListCreateSample : MonoBehaviour {
    [SerializeField]
    private RectTransform m_Item;
    [SerializeField]
    private NewsItemListCreator m_NewsItemListCreator;
    private int m_ItemCount = 50;
    private void Start() {
        CreateList();
    }
    private void CreateList() {
        float totalHeight = 0;
        for (int i = 0; i < m_ItemCount; i++) {
            // Even indexes are 202 tall and odd ones 152; 50 items give 25×202 + 25×152 = 8850.
            if (i % 2 == 0) totalHeight += 202;
            else totalHeight += 152;
        }
        m_NewsItemListCreator.Init(m_ItemCount, m_Item, OnUpdateItem, null, totalHeight);
    }
    private void OnUpdateItem(int index, GameObject item) {
        item.GetComponentInChildren<Text>().text = index.ToString();
        RectTransform rectTransform = item.GetComponent<RectTransform>();
        Vector2 size = rectTransform.sizeDelta;
        // Must use the same alternation as CreateList, or the item sizes won't add up to the total
        // height.
        if (index % 2 == 0) {
            size.y = 202;
        }
        else {
            size.y = 152;
        }
        rectTransform.sizeDelta = size;
    }
}
