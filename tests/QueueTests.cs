/*
 * Checks the places that elements get in the queue and the text of the queue panel. A placed
 * scheme gives places 1, 2 and 3, listed as name and place. A row that is not a number is
 * rewritten as 999 and dropped from the places, while a row of 0 is kept among the places but left
 * off the panel.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class QueueTests : SceneTest
{
    static TMP_InputField[] Rows(Component element) =>
        element.GetComponentsInChildren<QueueInputField>().Select(r => r.GetComponentInChildren<TMP_InputField>()).ToArray();

    static string Panel()
    {
        User.Click("Show queue");
        return Scenes.Get("Queue panel").GetComponent<TextMeshProUGUI>().text;
    }

    [Fact]
    public void GivesEachElementItsPlaceAndShowsTheQueue()
    {
        var elements = PlaceOrderedScheme();
        Assert.Equal(new[] { 1, 2, 3 }, elements.SelectMany(e => e.GetPositionsInQueue()));

        User.Click(Scenes.Child(elements[2].gameObject, "Close"));
        User.RightClick(elements[2].gameObject);
        Engine.Frame(2);
        // After the Close click, a right click and two frames, the switcher shows a single row
        // holding its place 3.
        Assert.Equal(new[] { "3" }, Rows(elements[2]).Select(r => r.text));
        Assert.Equal("B1 : 1\nB2 : 2\nQ3 : 3\n", Panel());
    }

    [Fact]
    public void ARowThatIsNotANumberReads999AndIsLeftOut()
    {
        LoadSandbox();
        User.DragCard("Block card", 0f, 0f);
        var block = Object.FindObjectOfType<ArrayElement>();
        User.RightClick(block.gameObject);
        User.Click(Scenes.Child(block.gameObject, "Add"));
        User.Click(Scenes.Child(block.gameObject, "Apply"));
        User.Click(Scenes.Child(block.gameObject, "Add"));
        // A second row added after Apply starts at 2.
        Assert.Equal("2", Rows(block)[1].text);
        User.Type(Rows(block)[1].gameObject, "x");
        User.Click(Scenes.Child(block.gameObject, "Apply"));
        Assert.Equal("999", Rows(block)[1].text);
        Assert.Equal(new[] { 1 }, block.GetPositionsInQueue());

        // The 999 row is deleted before a row of 0 is added, so the places read [1, 0] and not
        // three values.
        User.Click(Scenes.Child(Rows(block)[1].transform.parent.gameObject, "Delete"));
        User.Click(Scenes.Child(block.gameObject, "Add"));
        User.Type(Rows(block)[1].gameObject, "0");
        User.Click(Scenes.Child(block.gameObject, "Apply"));
        Assert.Equal(new[] { 1, 0 }, block.GetPositionsInQueue());
        Assert.Equal("B1 : 1\n", Panel());
    }
}
