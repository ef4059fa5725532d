using UnityEngine;
using UnityEngine.UI;

// 回復アイテムの行 (the stone row or an owned recovery item: name and owned count)
public class PopupRecoveryItem : MonoBehaviour
{
	[SerializeField]
	private Text m_NameText;
	[SerializeField]
	private Text m_CountText;
	public int Index { get; private set; }
	public uint ItemId { get; private set; }
	public bool IsStone { get; private set; }

	public void Init(int index, uint itemId, int count, bool isStone)
	{
		Index = index;
		ItemId = itemId;
		IsStone = isStone;
		ItemMaster item = MasterTable<ItemMaster>.Lookup(itemId.ToString());
		m_NameText.text = item != null ? item.Name : string.Empty;
		m_CountText.text = count.ToString("#,0");
	}
}
