/*
 * Plays rounds on a placed three-element scheme in play mode, pressing elements by their index in
 * _elements. It checks the wrong-toggle notice, the percentage on the results panel, and that Try
 * again and Retry reset how the block and the switcher look.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest
{
    ArrayElement[] _elements;

    /// <summary>Blocks B1, B2 and a switcher with places 1, 2 and 3, then play mode.</summary>
    void PlayScheme()
    {
        _elements = PlaceOrderedScheme();
        User.Click("Mode");
    }

    void Press(params int[] order)
    {
        foreach (int i in order) User.Press(_elements[i].gameObject);
    }

    static string Text(string name) => Scenes.Get(name).GetComponent<TextMeshProUGUI>().text;

    /// <summary>The block's colour and the switcher's sprite.</summary>
    (Color, string) Looks() => (_elements[0].GetComponentInChildren<SpriteRenderer>().color, _elements[2].GetComponentInChildren<SpriteRenderer>().sprite.name);

    [Fact]
    public void ARoundWithOneWrongClickEndsAt75Percent()
    {
        PlayScheme();
        var notice = Scenes.Get("Wrong-toggle notice").GetComponent<Canvas>();
        // The queue places are 1, 2 and 3, so pressing the switcher right after B1 skips B2 and
        // must raise the notice.
        Press(0, 2);
        Assert.True(notice.enabled);
        User.Click("Notice OK");
        Assert.False(notice.enabled);
        Press(2, 1, 2);
        Assert.Equal("Результат : 75%", Text("Result"));
    }

    [Fact]
    public void ARightRoundEndsAt100PercentAndTryAgainOrRetryStartsANewOne()
    {
        PlayScheme();
        // Presses made in sandbox mode, between these two Mode clicks, must not count: the round
        // that follows still ends at 100%.
        User.Click("Mode");
        Press(0, 2);
        User.Click("Mode");
        // The switcher is black only in sandbox mode.
        Assert.Equal(Color.white, _elements[2].GetComponentInChildren<SpriteRenderer>().color);
        Press(0, 1, 2);
        Assert.Equal(("Substation", "Результат : 100%"), (Text("Result project name"), Text("Result")));
        // A finished round leaves the block red and the switcher off. Try again restores green and
        // on, and so does Retry midway through a round.
        Assert.Equal((new Color(0.8f, 0f, 0f), "Switcher off"), Looks());

        User.Click("Try again");
        Assert.False(Scenes.Get("Results panel").activeSelf);
        Assert.Equal((new Color(0f, 0.8f, 0f), "Switcher on"), Looks());
        Press(0, 2);
        User.Click("Retry");
        Assert.Equal((new Color(0f, 0.8f, 0f), "Switcher on"), Looks());
        Press(0, 1, 2);
        Assert.Equal("Результат : 100%", Text("Result"));
    }
}
