using System;

/// <summary>Scene-wide manager; saves the settings the option screens hand it.</summary>
public class MainManager : SingletonMonoBehaviour<MainManager>
{
    /// <summary>Saves the changed settings, then lets the screen go on.</summary>
    public void DataSaveCallback(GameOptionData data, Action onComplete)
    {
        data.Save(ok => { if (onComplete != null) onComplete(); });
    }
}
