/*
 * Checks that saving writes the sandbox scheme to Substation.hpit in the test folder and that
 * reopening the file rebuilds it. The main test records the scene as Scheme text, saves, and
 * inspects the file through FileDataHandler. It then clears ProjectData, reloads SampleScene, and
 * compares both the text and the saved ids. The other tests cover saving when going to the main
 * menu, saving on quit, and opening a file that holds no scheme.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class SaveTests : SceneTest
{
    /// <summary>
    /// Reads the saved file back through FileDataHandler, afresh on each call.
    /// </summary>
    static LevelData Saved(string folder) => new FileDataHandler(folder, "Substation.hpit", true).Load();

    /// <summary>What the scene shows of each saved element, its label and the description.</summary>
    static string Scheme() => string.Join("\n", Object.FindObjectsOfType<ArrayElement>().Select(e =>
            $"{e.GetName()} {e.transform.position} [{string.Join(",", e.GetPositionsInQueue())}] " +
            $"{e.GetComponentInChildren<SpriteRenderer>().transform.rotation.eulerAngles} " +
            $"{e.GetComponentInChildren<TextMeshPro>().transform.position} {e.GetComponentInChildren<TextMeshPro>().text}")
        .Concat(Object.FindObjectsOfType<Connection>().Select(c => Line(c.GetComponent<LineRenderer>()) + " " + c.GetDot(2).transform.position))
        .Concat(Object.FindObjectsOfType<Bus>().Select(b => Line(b.GetComponent<LineRenderer>()) + " " + b.transform.position + " " + b.GetDot(1).transform.position))
        .Concat(Object.FindObjectsOfType<CommonElement>().Select(c => c.GetComponentInChildren<SpriteRenderer>().sprite.name + " " + c.transform.position))
        .Append(Scenes.Get("Description").GetComponent<TMP_InputField>().text));

    /// <summary>
    /// All points of the line, in order, joined by spaces.
    /// </summary>
    static string Line(LineRenderer line) => string.Join(" ", Enumerable.Range(0, line.positionCount).Select(i => line.GetPosition(i)));

    [Fact]
    public void SavesTheSchemeAndRebuildsItWhenTheFileIsOpened()
    {
        LoadSandbox();
        User.DragCard("Block card", -2f, 1f);
        User.DragCard("Block card", 0f, 1f);
        User.DragCard("Switcher card", 2f, 1f);
        User.DragCard("Bus card", 0f, -2f);
        User.DragCard("TT card", 3f, 3f);
        // Dragging across the drawing surface draws a connection whose third dot ends at the drop
        // point 2, -1, as checked below.
        User.Drag(Scenes.Get("Drawing surface"), -2f, 0f, 2f, -1f);
        var elements = Object.FindObjectsOfType<ArrayElement>();
        // One Rotate click turns the first element by 45 degrees.
        User.RightClick(elements[0].gameObject);
        User.Click(Scenes.Child(elements[0].gameObject, "Rotate"));
        foreach (var block in elements.Take(2))
        {
            User.RightClick(block.gameObject);
            User.Click(Scenes.Child(block.gameObject, "Add"));
            User.Click(Scenes.Child(block.gameObject, "Apply"));
        }
        User.Type("Description", "Switch B1, then B2.");
        // Captured before saving, so the rebuilt scene can be compared against it.
        string scheme = Scheme();
        User.Click("Save");
        User.Click("Save");

        LevelData saved = Saved(Folder);
        // The property name must not appear in the raw file text, yet loading still yields the
        // elements.
        Assert.DoesNotContain("LogicalElements", File.ReadAllText(Path.Combine(Folder, "Substation.hpit")));
        // Saved elements keep the order that FindObjectsOfType gave.
        Assert.Equal(elements.Select(e => e.GetName()), saved.LogicalElements.Values.Select(e => e.name));
        Assert.Equal(new[] { 1, 2 }, saved.LogicalElements.Values.Take(2).SelectMany(e => e.positionsInArray));
        Assert.Equal(45f, saved.LogicalElements.Values.First().spriteRotation.eulerAngles.z, 3);
        Assert.Equal(new Vector3(2f, -1f, 0f).ToString(), saved.Connections.Values.Single().dotPositions[2].ToString());
        Assert.Equal(LevelData.nonLogicalSpriteSelector.TT, saved.CommonElements.Values.Single().spriteSelector);
        Assert.Equal(ProjectData._projectPasswordSalt, saved._passwordSalt);
        string hash = ProjectData._projectPasswordHash;

        // The hash is left empty, so the assertion after loading shows it was read back from the
        // file.
        ProjectData._projectPath = ProjectData._projectName = ProjectData._projectPasswordHash = string.Empty;
        ProjectData._projectPath = Folder;
        ProjectData._projectName = "Substation.hpit";
        Load("SampleScene");
        Assert.Equal(scheme, Scheme());
        Assert.Equal(hash, ProjectData._projectPasswordHash);
        User.Click("Save");
        // Saving the rebuilt scheme must keep every element, bus, connection and common element
        // key, in the same order.
        Assert.Equal(saved.LogicalElements.Keys.Concat(saved.Buses.Keys).Concat(saved.Connections.Keys).Concat(saved.CommonElements.Keys),
            Saved(Folder).LogicalElements.Keys.Concat(Saved(Folder).Buses.Keys).Concat(Saved(Folder).Connections.Keys).Concat(Saved(Folder).CommonElements.Keys));
    }

    [Fact]
    public void MainMenuAndQuittingSave()
    {
        LoadSandbox();
        User.DragCard("Block card", 0f, 0f);
        User.Click("Main menu");
        // Going to the main menu removes the DataPersistenceManager and leaves the one block saved
        // in the file.
        Assert.Null(Object.FindObjectOfType<DataPersistenceManager>());
        Assert.Single(Saved(Folder).LogicalElements);

        // LoadProject named the project without the extension; reopening uses the saved file's
        // full name.
        ProjectData._projectName = "Substation.hpit";
        Load("SampleScene");
        EnterSandbox();
        User.DragCard("Block card", 1f, 0f);
        // Quitting saves too, so the file now holds both blocks.
        Engine.Quit();
        Assert.Equal(2, Saved(Folder).LogicalElements.Count);
    }

    [Fact]
    public void AFileThatIsNotASchemeOpensAsANewEmptyScheme()
    {
        File.WriteAllText(Path.Combine(Folder, "Substation.hpit"), "not a scheme");
        ProjectData._projectPath = Folder;
        ProjectData._projectName = "Substation.hpit";
        Load("SampleScene");
        Assert.Empty(Object.FindObjectsOfType<ArrayElement>());
        User.Click("Save");
        // The unreadable file is replaced by an empty scheme.
        Assert.Empty(Saved(Folder).LogicalElements);
    }
}
