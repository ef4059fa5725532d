/*
 * Clones the inspector-set templates into the battle: player, enemy and PvP enemy fighters go
 * under their side's root, and the reward effect goes under a given parent, each at a local
 * position.
 */
using UnityEngine;

// バトルの実体生成 (fighters and the wave-end reward effect, made from the scene's templates)
public class BattleDataFactory : SingletonMonoBehaviour<BattleDataFactory>
{
	[SerializeField]
	private BattlePlayer m_PlayerPref;
	[SerializeField]
	private BattleEnemy m_EnemyPref;
	[SerializeField]
	private BattlePvPEnemy m_PvPEnemyPref;
	[SerializeField]
	private GameObject m_WaveEndRewardEffPref;
	[SerializeField]
	private Transform m_PlayerRoot;
	[SerializeField]
	private Transform m_EnemyRoot;

	public BattlePlayer CreateBattlePlayerObj(Vector3 position)
	{
		return Create(m_PlayerPref, m_PlayerRoot, position);
	}

	public BattleEnemy CreateBattleEnemyObj(Vector3 position)
	{
		return Create(m_EnemyPref, m_EnemyRoot, position);
	}

	public BattlePvPEnemy CreateBattlePvPEnemyObj(Vector3 position)
	{
		return Create(m_PvPEnemyPref, m_EnemyRoot, position);
	}

	public GameObject CreateWaveEndRewardEff(Transform parent, Vector3 position)
	{
		// Unlike Create, the clone keeps the template's active state.
		GameObject eff = Instantiate(m_WaveEndRewardEffPref);
		UtilBattle.AttachObject(eff, parent);
		eff.transform.localPosition = position;
		return eff;
	}

	private T Create<T>(T prefab, Transform parent, Vector3 position) where T : Component
	{
		T chara = Instantiate(prefab);
		UtilBattle.AttachObject(chara.gameObject, parent);
		// The position is local, so it is read relative to whatever parent the clone has once
		// AttachObject returns.
		chara.transform.localPosition = position;
		// Activated here so that a clone of an inactive template still shows.
		chara.gameObject.SetActive(true);
		return chara;
	}
}
