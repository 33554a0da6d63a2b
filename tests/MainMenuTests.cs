/*
 * Drives the main menu, where the folder comes from the console-backed file dialog. Creating a
 * project needs a folder, a name and a password; the created project gets one block and is saved.
 * Opening the saved .hpit file then restores the path, the name and the block. The theory checks
 * that Create does nothing while any one of the three is missing.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest
{
    [Fact]
    public void CreatesAProjectInAFolderWithASpaceThenOpensWhatWasSaved()
    {
        Load("MainMenu");
        User.Click("New project");
        User.Click("Close");
        Assert.False(Scenes.Get("New project window").activeSelf);
        User.Click("New project");
        // The input holds the folder and then an empty line. The second Folder click reads that
        // empty line, which the dialog treats as Cancel, and the path must stay.
        System.Console.SetIn(new StringReader(Folder + "\n\n"));
        User.Click("Folder");
        Assert.Equal(Folder, ProjectData._projectPath);
        User.Click("Folder");
        Assert.Equal(Folder, ProjectData._projectPath);
        User.Type("Project name", "Substation");
        User.Type("Password", "1234");
        User.Click("Create");
        Engine.Frame(2);

        Assert.NotNull(Object.FindObjectOfType<DataPersistenceManager>());
        Assert.Equal("Substation", ProjectData._projectName);
        Assert.Equal(64, ProjectData._projectPasswordHash.Length);
        Assert.False(CheckPassword.Main("0000"));
        Assert.True(CheckPassword.Main("1234")); // a match also authorises: sandbox mode is on
        User.DragCard("Block card", 2f, 1f);
        User.Click("Save");

        // The three static fields are cleared so that only opening the file can fill them again.
        ProjectData._projectPath = ProjectData._projectName = ProjectData._projectPasswordHash = string.Empty;
        Load("MainMenu");
        User.Click("Open project");
        // The console input is used up by now, so this click reads end of input. That counts as
        // Cancel and nothing is loaded.
        Assert.Null(Object.FindObjectOfType<DataPersistenceManager>());
        System.Console.SetIn(new StringReader(Path.Combine(Folder, "Substation.hpit")));
        User.Click("Open project");
        Engine.Frame(3);
        Assert.Equal(Folder, ProjectData._projectPath);
        // After opening, the name is the file name with its extension, whereas creation stored it
        // without one.
        Assert.Equal("Substation.hpit", ProjectData._projectName);
        Assert.Equal(new[] { "B1" }, Object.FindObjectsOfType<ArrayElement>().Select(e => e.GetName()));
    }

    [Theory]
    [InlineData("", "1234", true)]
    [InlineData("Substation", "", true)]
    [InlineData("Substation", "1234", false)]
    public void CreateDoesNothingWhileNameOrPasswordOrFolderIsEmpty(string name, string password, bool folder)
    {
        Load("MainMenu");
        User.Click("New project");
        // The folder is set straight into the static field rather than through the dialog.
        if (folder) ProjectData._projectPath = Folder;
        User.Type("Project name", name);
        User.Type("Password", password);
        User.Click("Create");
        Engine.Frame(2);
        Assert.True(Scenes.Get("New project window").activeSelf);
        Assert.Equal(string.Empty, ProjectData._projectPasswordHash);
    }
}
