/*
 * Drives the sandbox through simulated input. It covers placing elements from cards and hotkeys,
 * dragging with and without Control, and renaming, rotating and deleting through context menus. It
 * also checks how new elements are numbered and that play mode locks elements. Each test starts
 * from LoadSandbox and checks positions, sprite names and labels read back from the scene.
 */
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using Xunit;

public class SandboxTests : SceneTest
{
    /// <summary>
    /// Sprite name of the element's first SpriteRenderer, used to tell element kinds apart.
    /// </summary>
    static string Sprite(Component element) => element.GetComponentInChildren<SpriteRenderer>().sprite.name;

    [Fact]
    public void PlacesDragsRenamesRotatesAndDeletesElements()
    {
        LoadSandbox();
        User.DragCard("Block card", 2f, 1f);
        var block = Object.FindObjectOfType<ArrayElement>();
        // The block lands at the drop point with z -1 and is labelled B1.
        Assert.Equal("(2.00, 1.00, -1.00)", block.transform.position.ToString());
        Assert.Equal("B1", block.GetComponentInChildren<TextMeshPro>().text);
        User.KeyClick(KeyCode.Q, -1f, 0f);
        User.KeyClick(KeyCode.W, -2f, 0f);
        User.KeyClick(KeyCode.E, -3f, -2f);
        User.KeyClick(KeyCode.A, 3f, 3f);
        User.DragCard("TN card", 4f, 3f);
        // With the card drags, the key clicks leave three array elements, a bus at the E click's
        // point, and TT and TN common elements.
        Assert.Equal(new[] { "Block", "Block", "Switcher on" }, Object.FindObjectsOfType<ArrayElement>().Select(Sprite));
        Assert.Equal("(-3.00, -2.00, 0.00)", Object.FindObjectOfType<Bus>().transform.position.ToString());
        Assert.Equal(new[] { "TT", "TN" }, Object.FindObjectsOfType<CommonElement>().Select(Sprite));

        Input.SetKey(KeyCode.LeftControl, true);
        // Control lets the drag move the block; the drop at 1.37, 2.64 rounds to one decimal,
        // giving 1.40, 2.60.
        User.Drag(block.gameObject, 2f, 1f, 1.37f, 2.64f);
        Assert.Equal("(1.40, 2.60, -1.00)", block.transform.position.ToString());
        // Setting the private rounding preference to 0 through reflection makes the same drop
        // round to whole units, giving 1.00, 3.00.
        typeof(EditPreferences).GetField("_DragRoundToDecimals", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(Object.FindObjectOfType<EditPreferences>(), 0);
        User.Drag(block.gameObject, 1.4f, 2.6f, 1.37f, 2.64f);
        Assert.Equal("(1.00, 3.00, -1.00)", block.transform.position.ToString());
        Input.SetKey(KeyCode.LeftControl, false);
        User.Drag(block.gameObject, 1f, 3f, 0f, 0f);
        Assert.Equal("(1.00, 3.00, -1.00)", block.transform.position.ToString());

        var common = Object.FindObjectOfType<CommonElement>();
        User.RightClick(common.gameObject);
        User.Type(Scenes.Child(common.gameObject, "Name"), "T1");
        Assert.Equal("T1", common.GetComponentInChildren<TextMeshPro>().text);
        User.RightClick(block.gameObject);
        // Opening the block's menu must close the menu still open on the common element.
        Assert.False(Scenes.Child(common.gameObject, "Context menu").activeSelf);
        User.Type(Scenes.Child(block.gameObject, "Name"), "Q7");
        Assert.Equal("Q7", block.GetName());
        Assert.Equal("Q7", block.GetComponentInChildren<TextMeshPro>().text);
        User.Click(Scenes.Child(block.gameObject, "Rotate"));
        User.Click(Scenes.Child(block.gameObject, "Rotate"));
        // Two Rotate clicks turn the sprite by 90 degrees, 45 per click.
        Assert.Equal(90f, block.GetComponentInChildren<SpriteRenderer>().transform.rotation.eulerAngles.z, 3);
        User.Click(Scenes.Child(block.gameObject, "Close"));
        Assert.False(Scenes.Child(block.gameObject, "Context menu").activeSelf);
        User.RightClick(block.gameObject);
        User.Click(Scenes.Child(block.gameObject, "Delete"));
        // Unity's overloaded == reports a destroyed object as null, which a plain reference check
        // would not.
        Assert.True(block == null);
    }

    [Fact]
    public void NewElementsAreNumberedOneMoreThanTheHighestNumber()
    {
        LoadSandbox();
        User.DragCard("Block card", 0f, 0f);
        User.DragCard("Block card", 1f, 0f);
        User.DragCard("Switcher card", 2f, 0f);
        User.DragCard("Block card", 3f, 0f);
        // One counter runs across kinds: the switcher takes 3 after B2, and the next block takes
        // 4.
        Assert.Equal(new[] { "B1", "B2", "Q3", "B4" }, Object.FindObjectsOfType<ArrayElement>().Select(e => e.GetName()));
    }

    [Fact]
    public void InPlayModeElementsNeitherMoveNorOpenTheirMenu()
    {
        LoadSandbox();
        User.DragCard("Block card", 2f, 1f);
        User.Click("Mode");
        var block = Object.FindObjectOfType<ArrayElement>().gameObject;
        Input.SetKey(KeyCode.LeftControl, true);
        User.Drag(block, 2f, 1f, 0f, 0f);
        Input.SetKey(KeyCode.LeftControl, false);
        User.RightClick(block);
        Assert.Equal("(2.00, 1.00, -1.00)", block.transform.position.ToString());
        Assert.False(Scenes.Child(block, "Context menu").activeSelf);
    }
}
