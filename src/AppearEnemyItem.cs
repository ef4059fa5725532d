using UnityEngine;
using UnityEngine.UI;

// 出現敵アイコン (the enemy's type icon and name)
public class AppearEnemyItem : MonoBehaviour
{
	[SerializeField]
	private Image m_TypeIcon;
	[SerializeField]
	private Text m_NameText;

	public void Init(Sprite typeIcon, string enemyName)
	{
		m_TypeIcon.sprite = typeIcon;
		m_NameText.text = enemyName;
	}
}
