/*
 * Runs an options popup whose sound sliders, text-speed toggle and effect slider write straight
 * into the object returned by UserSession.DFHKOPMBMEE(), so changes apply while the popup is open.
 * Start copies five fields into m_BackupOption, and every close through CloseAsync writes that
 * copy back, calls UserSession.KIDFNONDIHJ and waits for its callback. Button 1 first calls
 * KIDFNONDIHJ and refreshes the copy from the current values, so the later restore keeps them. Any
 * other button sets the fields and widgets to static GameOptionData values. Start must have run
 * before CloseAsync, which reads m_BackupOption.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PopupGameOption : PopupBase
{
	/// <summary>
	/// The values match slider positions: 0 is BGM, 1 is SE and 2 is Voice, and both label arrays
	/// and m_SoundSliders follow this order.
	/// </summary>
	enum SoundCategory
	{
		BGM,
		SE,
		Voice,
	};
	[Header("--サウンドのスライダー")]
	[SerializeField]
	private GameOptionParameterSlider[] m_SoundSliders;
	/// <summary>
	/// Both arrays are indexed by slider position, so they need an entry for every element of
	/// m_SoundSliders.
	/// </summary>
	readonly static string[] SOUND_SLIDER_LABELS = { "option_gameoption_section_bgm", "option_gameoption_section_se", "option_gameoption_section_voice" };
	readonly static string[] SOUND_SLIDER_BUTTON_FORMAT = { "BGM", "SE", "ボイス" };
	[Header("--テキスト速度")]
	[SerializeField]
	private ToggleGroupContents m_TextSpeedToggle;
	[Header("--演出")]
	[SerializeField]
	private GameOptionOnOffSlider m_EffectSlider;
	readonly static string EFFECT_SLIDER_LABEL = "option_gameoption_section_staging";
	readonly static string EFFECT_SLIDER_BUTTON_FORMAT = "バトル演出";

	/// <summary>
	/// CloseAsync restores this copy on every close.
	/// </summary>
	private GameOptionData m_BackupOption;

	public void Start()
	{
		m_BackupOption = new GameOptionData();
		var scriptableObject = UserSession.DFHKOPMBMEE();
		m_BackupOption.DBKHMPJAKIE = scriptableObject.DBKHMPJAKIE;
		m_BackupOption.FNGHNAFKDCC = scriptableObject.FNGHNAFKDCC;
		m_BackupOption.JJHEDEJEKBN = scriptableObject.JJHEDEJEKBN;
		m_BackupOption.BLOKLBNPBBC = scriptableObject.BLOKLBNPBBC;
		m_BackupOption.BOCNAKPAOAK = scriptableObject.BOCNAKPAOAK;
	}

	public void Open(System.Action onEnd)
	{
		Hidden += (_) =>
		{
			if (onEnd != null)
				onEnd();
		};

		float volume = 0;
		for (int i = 0; i < m_SoundSliders.Length; i++)
		{
			// This copy of i gives each slider callback its own index instead of the loop
			// variable's final value.
			int index = i;
			switch ((SoundCategory)i)
			{
				case SoundCategory.BGM:
					volume = UserSession.DFHKOPMBMEE().DBKHMPJAKIE;
					break;
				case SoundCategory.SE:
					volume = UserSession.DFHKOPMBMEE().FNGHNAFKDCC;
					break;
				case SoundCategory.Voice:
					volume = UserSession.DFHKOPMBMEE().JJHEDEJEKBN;
					break;
				default:
					break;
			}
			m_SoundSliders[i].Init(SOUND_SLIDER_LABELS[i], volume, (v) => { ChangeSoundParameter(index, v); }, SOUND_SLIDER_BUTTON_FORMAT[i]);
		}

		m_TextSpeedToggle.ToggleStateChanged += OnChangeTextSpeedSelect;
		// The toggle index comes from BLOKLBNPBBC, and OnChangeTextSpeedSelect casts the chosen
		// index back into that field.
		m_TextSpeedToggle.ResetChildReference((uint)UserSession.DFHKOPMBMEE().BLOKLBNPBBC);

		m_EffectSlider.Init(EFFECT_SLIDER_LABEL, AngleUtil.IIAHLBPAONN(UserSession.DFHKOPMBMEE().BOCNAKPAOAK), ChainEffectParameter, EFFECT_SLIDER_BUTTON_FORMAT);

		Open(string.Empty, OnClose);
	}

	public void OnClose()
	{
		StartCoroutine(CloseAsync());
	}

	IEnumerator CloseAsync()
	{
		// Edits made while the popup is open are undone here unless button 1 first refreshed the
		// copy.
		UserSession.DFHKOPMBMEE().BOCNAKPAOAK = m_BackupOption.BOCNAKPAOAK;
		UserSession.DFHKOPMBMEE().BLOKLBNPBBC = m_BackupOption.BLOKLBNPBBC;
		UserSession.DFHKOPMBMEE().DBKHMPJAKIE = m_BackupOption.DBKHMPJAKIE;
		UserSession.DFHKOPMBMEE().FNGHNAFKDCC = m_BackupOption.FNGHNAFKDCC;
		UserSession.DFHKOPMBMEE().JJHEDEJEKBN = m_BackupOption.JJHEDEJEKBN;

		bool isFinished = false;
		UserSession.KIDFNONDIHJ((_) => { isFinished = true; });

		// The wait repeats each frame until the callback passed to KIDFNONDIHJ has run, and only
		// then are SetVolume and Close called.
		yield return new WaitUntil(() => {
			return isFinished == true;
		});

		SoundManager.SetVolume();
		Close();
	}

	void OnChangeTextSpeedSelect(bool value, bool isInit, int index)
	{
		// Deselect events and events raised during initialization are ignored, so only a newly
		// chosen toggle writes the setting.
		if (value == false || isInit)
			return;
		UserSession.DFHKOPMBMEE().BLOKLBNPBBC = (GameOptionData.GameOptionTab)index;
	}

	void ChangeSoundParameter(int index, float value)
	{
		switch ((SoundCategory)index)
		{
			case SoundCategory.BGM:
				// The float slider value is truncated to uint, so 7.9 becomes 7.
				UserSession.DFHKOPMBMEE().DBKHMPJAKIE = (uint)value;
				break;
			case SoundCategory.SE:
				UserSession.DFHKOPMBMEE().FNGHNAFKDCC = (uint)value;
				break;
			case SoundCategory.Voice:
				UserSession.DFHKOPMBMEE().JJHEDEJEKBN = (uint)value;
				break;
			default:
				break;
		}
		// Volume is reapplied on every slider change, so the new level is heard at once.
		SoundManager.SetVolume();
	}

	void ChainEffectParameter(float value)
	{
		UserSession.DFHKOPMBMEE().BOCNAKPAOAK = (uint)value;
	}

	protected override void OnButtonPressed(int selectIndex)
	{
		base.OnButtonPressed(selectIndex);
		SoundManager.PlaySE(2u, false);
		StartCoroutine(ButtonSelectAsync(selectIndex));
	}

	IEnumerator ButtonSelectAsync(int selectIndex)
	{
		// Button index 1 commits the changes. Every other index falls through to the reset below
		// and leaves the popup open.
		if (selectIndex == 1)
		{
			bool isFinished = false;
			UserSession.KIDFNONDIHJ((_) => { isFinished = true; });

			yield return new WaitUntil(() => { return isFinished == true; });

			var current = UserSession.DFHKOPMBMEE();
			m_BackupOption.DBKHMPJAKIE = current.DBKHMPJAKIE;
			m_BackupOption.FNGHNAFKDCC = current.FNGHNAFKDCC;
			m_BackupOption.JJHEDEJEKBN = current.JJHEDEJEKBN;
			m_BackupOption.BLOKLBNPBBC = current.BLOKLBNPBBC;
			m_BackupOption.BOCNAKPAOAK = current.BOCNAKPAOAK;
			OnClose();
			yield break;
		}

		var data = UserSession.DFHKOPMBMEE();
		// Each chained assignment gives the stored field and its slider the same static value.
		m_SoundSliders[0].SliderValue = data.DBKHMPJAKIE = GameOptionData.JNDLMLHJFEA;
		m_SoundSliders[1].SliderValue = data.FNGHNAFKDCC = GameOptionData.KDPGDKAODJO;
		m_SoundSliders[2].SliderValue = data.JJHEDEJEKBN = GameOptionData.OIMJDBAPIAE;
		m_EffectSlider.SliderValue = data.BOCNAKPAOAK = GameOptionData.EHKAJNEICIP;
		data.BLOKLBNPBBC = GameOptionData.KMBMNJNJKDI;
		// This moves the toggle selection to match the reset value, because setting BLOKLBNPBBC
		// alone does not update the widget.
		m_TextSpeedToggle.GetContent((int)GameOptionData.KMBMNJNJKDI).HEMABLEMLCB = true;
		SoundManager.SetVolume();
	}
}
