using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The Engine collection keeps these tests from running in parallel with the others in it, since
/// Popup resets the engine's shared state.
/// </summary>
[Collection("Engine")]
public class RegistrationRuleTests
{
    static PopupUserRegist Popup()
    {
        // Reset comes before Build so each popup starts from a clean engine.
        Engine.Reset();
        return Engine.Build<PopupUserRegist>("PopupUserRegist");
    }

    static InputField Field(Component popup, string name)
    {
        return popup.transform.Find(name).GetComponent<InputField>();
    }

    static bool OkEnabled(PopupUserRegist popup, string name, string nickname)
    {
        Field(popup, "m_UserNameInputField").text = name;
        Field(popup, "m_NickNameInputField").text = nickname;
        // The button is read only after OnValueChanged has seen both texts.
        popup.OnValueChanged();
        return popup.transform.Find("m_OkBtnComponent").GetComponent<Button>().enabled;
    }

    [Fact]
    public void NameAndNicknameLengthsAreCheckedAfterTrimming()
    {
        var popup = Popup();
        // The name passes at 1 to 10 characters, and the nickname passes at "bc" but fails at " b
        // ", which trims to one character.
        Assert.True(OkEnabled(popup, "a", "bc"));
        Assert.True(OkEnabled(popup, "abcdefghij", "abcdefghij"));
        Assert.False(OkEnabled(popup, "", "bc"));
        Assert.False(OkEnabled(popup, "a", " b "));
        Assert.False(OkEnabled(popup, "abcdefghijk", "bc"));
    }

    [Fact]
    public void BirthdayMustBeARealDate()
    {
        var popup = Popup();
        Field(popup, "m_BirthDayMonthInputField").text = "2";
        Field(popup, "m_BirthDayDayInputField").text = "29";
        // February 29 passes and February 30 fails, and a non-numeric month gives false.
        Assert.True(popup.CheckBirthday());
        Field(popup, "m_BirthDayDayInputField").text = "30";
        Assert.False(popup.CheckBirthday());
        Field(popup, "m_BirthDayMonthInputField").text = "x";
        Assert.False(popup.CheckBirthday());
    }
}
