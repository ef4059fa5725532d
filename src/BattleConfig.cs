using UnityEngine;

/// <summary>
/// バトルの定数と種別 (battle constants and kinds shared by the battle classes).
/// </summary>
public static class BattleConfig
{
	// 1チームの最大人数 (mstCardID1..5)
	public const int s_READONLY_CHARA_MAX = 5;
	public const int s_READONLY_UNITSKILL_MAX_NUM = 5;
	// コンティニューに必要な石
	public const int s_READONLY_USE_CONTINUE_STONE = 1;
	// 負け回数がこの値になった勝利でお助けを起こす
	public const int s_READONLY_HELP_BATTLE_FIRST_WAKE_UP_COUNT = 1;
	public const float s_READONLY_UI_MOVE_IN_DELAY = 0.3f;
	public const float s_READONLY_CHARA_GHOST_START_TIME = 0.5f;
	public static readonly Vector3 s_READONLY_BATTLE_CHARA_SCALE = Vector3.one;
	// {0}: attack type "00", {1}: "_cri" for a critical
	public const string s_READONLY_ATK_EFFECT_NAME = "Battle/Effect/Player/atk_{0}{1}";
	public const string s_READONLY_ATK_EFFECT_ENEMY_NAME = "Battle/Effect/Enemy/atk_{0}{1}";
	public const string s_READONLY_ATK_EFFECT_PVPENEMY_NAME = "Battle/Effect/PvPEnemy/atk_{0}{1}";
	// 各スロットの表示位置
	public static readonly Vector3[] s_READONLY_TEST_PLAYER_CHARA_POSITION = SlotPositions(-220f);
	public static readonly Vector3[] s_READONLY_TEST_ENEMY_CHARA_POSITION = SlotPositions(220f);

	private static Vector3[] SlotPositions(float y)
	{
		Vector3[] list = new Vector3[s_READONLY_CHARA_MAX];
		for (int i = 0; i < list.Length; i++)
		{
			list[i] = new Vector3((i - (s_READONLY_CHARA_MAX - 1) / 2f) * 120f, y, 0f);
		}
		return list;
	}

	// battle log actionType
	public enum BattleActionType { Attack = 1, Heal, Skill, DoubleAttack }
	// battle log annihilationType
	public enum BattleLogResult { Alive = 0, PlayerDead, EnemyDead }
	// result "isWin"
	public enum BattleResultType { Lose = 0, Win = 1 }
	public enum TeamType { Player = 0, Enemy, None }
	public enum BattleSkillType { PlayerBuff, PlayerAttack, EnemyBuff, EnemyAttack, Break, HEAL, RECOVERY, PlayerSpecialskill, EnemySpecialskill }
	// wave lotsID (defaults to 1)
	public enum WaveKind { Zako = 1, Boss = 2, ItemOnly = 3 }
	// index into the per-kind resource lists; the number is part of the effect file id
	public enum UnitKind { Player = 0, Enemy, PvPEnemy, Enemy_Critical }
	// the number is the voice file's cue: V{chara:0000}_VA_{cue:0000}
	public enum VoiceCue
	{
		None = 0, GoBattle, Attack, ATTACK1, ATTACK2, ATTACK3, Atk_Weak, Atk_Middle, Atk_Strong, Critical,
		DoubleAtk_First, DoubleAtk_Second, LastAttack, Damage, Injured, Skill, SKILL0, SKILL1, SKILL2, SKILL3,
		SP_SKILL0, SP_SKILL1, SkillAtk, SkillAttack, SkillBuff, UnitSkill_Atk, UnitSkill_Def, HealRequest, HealThanks,
		BadStatusHeal, NormalAction4, EnemyAppearLast, Win, Result, EVENT_START, JoinTownBack,
		BTL_CUTIN_PLAYER_ATTACK, BTL_CUTIN_PLAYER_BUFF
	}
}
