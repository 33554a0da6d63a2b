/*
 * Checks the switch between play mode and sandbox mode. In play mode, Mode opens a password panel.
 * A wrong password empties the field and shows an error in its placeholder, while the right one
 * shows the toolbar and the sandbox-only controls. Changing the password needs the old one and a
 * non-empty new one, and the saved project then accepts only the new one after a reload.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class ModeTests : SceneTest
{
    static bool Shown(string name) => Scenes.Get(name).activeInHierarchy;
    static TMP_InputField Field(string name) => Scenes.Get(name).GetComponent<TMP_InputField>();
    static string Placeholder(string field) => Field(field).placeholder.GetComponent<TextMeshProUGUI>().text;

    [Fact]
    public void ThePasswordOpensSandboxModeAndOnePressLeavesIt()
    {
        LoadProject();
        // A loaded project starts in play mode: only Retry is shown among these five, and the
        // toolbar stays hidden.
        Assert.Equal((false, true, false, false, false), (Shown("Toolbar"), Shown("Retry"), Shown("Force save"), Shown("Change password"), Shown("Description")));
        User.Click("Mode");
        Assert.True(Shown("Password panel"));
        User.Type("Password field", "0000");
        User.Click("Password OK");
        Assert.Equal("", Field("Password field").text);
        // The error is shown through the placeholder, not the field text, which was just cleared.
        Assert.Equal("Неправильний пароль", Placeholder("Password field"));
        Assert.False(Shown("Toolbar"));
        User.Type("Password field", "1234");
        User.Click("Password OK");
        Assert.Equal((false, true, false, true, true), (Shown("Password panel"), Shown("Toolbar"), Shown("Retry"), Shown("Force save"), Shown("Change password")));
        Assert.False(Field("Description").readOnly);

        User.Click("Mode");
        Assert.Equal((false, true, false), (Shown("Toolbar"), Shown("Retry"), Shown("Force save")));
        Assert.True(Field("Description").readOnly);
        // Once the password has been accepted, a second press goes back to sandbox mode without
        // the password panel.
        User.Click("Mode");
        Assert.Equal((true, false), (Shown("Toolbar"), Shown("Password panel")));
    }

    [Fact]
    public void ANewPasswordNeedsTheOldOneAndIsNotEmpty()
    {
        LoadSandbox();
        User.Click("Change password");
        Assert.True(Shown("Change-password window"));
        User.Type("Old password", "0000");
        User.Type("New password", "5678");
        User.Click("Change OK");
        Assert.Equal("Неправильний пароль", Placeholder("Old password"));
        User.Type("Old password", "1234");
        User.Type("New password", "");
        User.Click("Change OK");
        Assert.Equal("Пароль містить заборонені сиволи", Placeholder("New password"));
        // The rejected empty password must leave the old one in force.
        Assert.True(CheckPassword.Main("1234"));
        User.Type("New password", "5678");
        User.Click("Change OK");
        Assert.False(Shown("Change-password window"));
        Assert.True(CheckPassword.Main("5678"));
        Assert.False(CheckPassword.Main("1234"));

        User.Click("Save");
        // With the hash cleared and the name set to the saved file, the accepted password after
        // the reload must be the changed one, and 1234 must fail.
        ProjectData._projectPasswordHash = string.Empty;
        ProjectData._projectName = "Substation.hpit";
        Load("SampleScene");
        User.Click("Mode");
        User.Type("Password field", "1234");
        User.Click("Password OK");
        Assert.False(Shown("Toolbar"));
        User.Type("Password field", "5678");
        User.Click("Password OK");
        Assert.True(Shown("Toolbar"));
    }
}
