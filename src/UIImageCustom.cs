/*
 * Stores an atlas reference and sprite name on a Unity component, storing null or empty names as
 * an empty string; assigning a different atlas re-applies the current name through the SpriteName
 * setter.
 */
using UnityEngine;

public class UIImageCustom : MonoBehaviour
{
	[SerializeField]
	private UnityUIAtlas m_Atlas;

	[SerializeField]
	private string m_SpriteName;

	public string SpriteName
	{
		get
		{
			return this.m_SpriteName;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
			{
				if (string.IsNullOrEmpty(this.m_SpriteName))
				{
					return;
				}
				this.m_SpriteName = string.Empty;
			}
			else if (this.m_SpriteName != value)
			{
				this.m_SpriteName = value;
			}
		}
	}

	public UnityUIAtlas Atlas
	{
		get
		{
			return this.m_Atlas;
		}
		set
		{
			if (this.m_Atlas != value)
			{
				this.m_Atlas = value;
				if (!string.IsNullOrEmpty(this.m_SpriteName))
				{
					string spriteName = this.m_SpriteName;
					// Clearing the field first makes the setter see a changed name, so its change
					// check passes instead of skipping an equal value.
					this.m_SpriteName = string.Empty;
					this.SpriteName = spriteName;
				}
			}
		}
	}
}
