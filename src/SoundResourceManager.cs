/// <summary>Names of the sound effects as numbered for SoundManager.PlaySE.</summary>
public static class SoundResourceManager
{
    public enum SoundName { SE_CMN_BTN_A, SE_CMN_BTN_B, SE_CMN_BTN_C }
}
