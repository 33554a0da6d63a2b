// The start: plays one session as a user would, from the main menu to the result and back, and
// prints what the scenes show. The file dialogs read the folder, then the saved file, from
// standard input.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main()
    {
        Scenes.Register();
        // LoadScene only records the name, so two frames are needed: the first ends by building
        // MainMenu and waking its scripts, and the second gives them Start.
        SceneManager.LoadScene("MainMenu");
        Engine.Frame(2);

        User.Click("New project");
        User.Click("Folder");
        // The session goes on only if the folder step left a path in ProjectData._projectPath;
        // otherwise it stops with exit code 1.
        if (ProjectData._projectPath == string.Empty) return Stop("No folder was chosen");
        User.Type("Project name", "Substation");
        User.Type("Password", "1234");
        User.Click("Create");
        // Two frames, so that a scene load asked for during the click takes effect at the end of
        // the first and the new scene's scripts get Start in the second.
        Engine.Frame(2);

        User.Click("Mode");
        User.Type("Password field", "1234");
        User.Click("Password OK");
        // Each drop moves the pointer to a world point and ends a card drag there, which gives two
        // Block copies and one Switcher copy.
        User.DragCard("Block card", -3f, 1f);
        User.DragCard("Block card", 0f, 1f);
        User.DragCard("Switcher card", 3f, 1f);
        // The surface gets the whole press, drag and release sequence itself, from (-3, 0) to (3,
        // -2).
        User.Drag(Scenes.Get("Drawing surface"), -3f, 0f, 3f, -2f);
        var elements = Object.FindObjectsOfType<ArrayElement>();
        foreach (var element in elements)
        {
            User.RightClick(element.gameObject);
            // Prefab copies are built while naming is off, so their buttons are not in Scenes.Get
            // and are found under the element instead.
            User.Click(Scenes.Child(element.gameObject, "Add"));
            User.Click(Scenes.Child(element.gameObject, "Apply"));
            User.Click(Scenes.Child(element.gameObject, "Close"));
        }
        User.Type("Description", "Switch the line off in order.");
        User.Click("Save");
        User.Click("Show queue");
        System.Console.Write("Queue:\n" + Scenes.Get("Queue panel").GetComponent<TextMeshProUGUI>().text);

        User.Click("Mode");
        // The indices refer to the array found above, so which elements are pressed depends on the
        // order FindObjectsOfType returned them in.
        foreach (int i in new[] { 0, 2, 2, 1, 2 }) User.Press(elements[i].gameObject);
        System.Console.WriteLine(Scenes.Get("Result").GetComponent<TextMeshProUGUI>().text);

        User.Click("Main menu");
        Engine.Frame();
        User.Click("Open project");
        Engine.Frame(3);
        // Only SampleScene has a DataPersistenceManager, so finding none means the saved file did
        // not bring that scene back.
        if (Object.FindObjectOfType<DataPersistenceManager>() == null) return Stop("No file was chosen");
        var names = Object.FindObjectsOfType<ArrayElement>().Select(e => e.GetName());
        System.Console.WriteLine("Rebuilt from the file: " + string.Join(", ", names));
        return 0;
    }

    /// <summary>
    /// Prints the reason and gives exit code 1 to Main's caller.
    /// </summary>
    static int Stop(string reason)
    {
        System.Console.WriteLine(reason + "; the session ends here.");
        return 1;
    }
}
