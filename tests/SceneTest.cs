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

    protected static void EnterSandbox()
    {
        User.Click("Mode");
        User.Type("Password field", "1234");
        User.Click("Password OK");
    }

    public void Dispose() => Directory.Delete(Folder, true);
}
