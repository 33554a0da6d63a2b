// The engine is global state: the tests run one at a time, and each one starts from an empty
// ProjectData and loads the scene it needs afresh.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
    /// <summary>A new folder whose name has a space in it.</summary>
    protected readonly string Folder = Directory.CreateTempSubdirectory("my projects ").FullName;

    protected SceneTest()
    {
        ProjectData._projectName = string.Empty;
        ProjectData._projectPath = string.Empty;
        ProjectData._projectPasswordHash = string.Empty;
        ProjectData._projectPasswordSalt = new byte[0];
        Console.SetIn(new StringReader(""));
        Scenes.Register();
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame(2);
    }

    /// <summary>SampleScene of a project "Substation" with password "1234" in Folder, as
    /// CreateProjectButton leaves it.</summary>
    protected void LoadProject()
    {
        ProjectData._projectPath = Folder;
        ProjectData._projectName = "Substation";
        CreateProjectButton.CreateAndWritePassword("1234");
        Load("SampleScene");
    }

    /// <summary>LoadProject, then the password opens sandbox mode.</summary>
    protected void LoadSandbox()
    {
        LoadProject();
        EnterSandbox();
    }

    protected static void EnterSandbox()
    {
        User.Click("Mode");
        User.Type("Password field", "1234");
        User.Click("Password OK");
    }

    /// <summary>Blocks B1, B2 and a switcher, given places 1, 2 and 3 in their context menus.</summary>
    protected ArrayElement[] PlaceOrderedScheme()
    {
        LoadSandbox();
        User.DragCard("Block card", 0f, 0f);
        User.DragCard("Block card", 2f, 0f);
        User.DragCard("Switcher card", 4f, 0f);
        var elements = UnityEngine.Object.FindObjectsOfType<ArrayElement>();
        foreach (var element in elements)
        {
            User.RightClick(element.gameObject);
            User.Click(Scenes.Child(element.gameObject, "Add"));
            User.Click(Scenes.Child(element.gameObject, "Apply"));
        }
        return elements;
    }

    public void Dispose() => Directory.Delete(Folder, true);
}
