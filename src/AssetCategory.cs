/// <summary>
/// Kinds of asset take implicit values from 0 (Chara) to 30 (ADVText) in declaration order, so
/// inserting or reordering members shifts every later value.
/// </summary>
public enum AssetCategory
{
	Chara,
	Enemy,
	Test,
	CardListThum,
	CardStatus,
	CardStatusFlame,
	CardStand,
	CardFrameName,
	SCardFrameName,
	BushoName,
	GachaKeyVisual,
	Item,
	ItemMini,
	BattleBg,
	StoryBg,
	Still,
	EventKeyVisual,
	EventAnnounceKeyVisual,
	Banner,
	QuestSelectBg,
	Tips,
	Letter,
	Icon,
	BattleEffect,
	BattleCardSkillEffect,
	BattlePvPEnCardSkillEffect,
	MainMenuBackground,
	ChapterBG,
	ChapterList,
	ADVEffect,
	Tutorial,
	Text,
	ADVText
}
