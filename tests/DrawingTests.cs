/*
 * Checks drawing on the sandbox surface. A drag makes a Connection drawn as a three-point line
 * with one corner, and its dots can be dragged. An end of a bus placed with the E key can be
 * stretched, and right clicks remove both. A drag that is too short, cancelled, or made in play
 * mode leaves nothing new and moves nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DrawingTests : SceneTest
{
    /// <summary>
    /// Joins every LineRenderer point through Vector3.ToString, so the asserts compare two-decimal
    /// text, space separated, in point order.
    /// </summary>
    static string Points(GameObject go)
    {
        var line = go.GetComponent<LineRenderer>();
        return string.Join(" ", Enumerable.Range(0, line.positionCount).Select(i => line.GetPosition(i)));
    }

    [Fact]
    public void DrawsAConnectionDragsItsDotAndStretchesABusEnd()
    {
        LoadSandbox();
        var surface = Scenes.Get("Drawing surface");
        User.Drag(surface, 1f, 2f, 4f, 5f);
        var connection = Object.FindObjectsOfType<Connection>().Single();
        // A drag from (1, 2) to (4, 5) goes across first and then up, so the corner sits at (4,
        // 2).
        Assert.Equal("(1.00, 2.00, 0.00) (4.00, 2.00, 0.00) (4.00, 5.00, 0.00)", Points(connection.gameObject));
        // Dot 1 is the corner dot, expected at z -0.2, in front of the line's z of 0.
        Assert.Equal("(4.00, 2.00, -0.20)", connection.GetDot(1).transform.position.ToString());
        // The drag must leave the surface's own line at three zero points.
        Assert.Equal("(0.00, 0.00, 0.00) (0.00, 0.00, 0.00) (0.00, 0.00, 0.00)", Points(surface));

        var dot = connection.GetDot(2);
        User.Drag(dot, 4f, 5f, 6f, 6f);
        Assert.Equal("(6.00, 6.00, -0.20)", dot.transform.position.ToString());
        // The line's third point follows the dragged dot, including its z of -0.2.
        Assert.Equal("(6.00, 6.00, -0.20)", connection.GetComponent<LineRenderer>().GetPosition(2).ToString());

        User.KeyClick(KeyCode.E, 3f, -2f);
        var bus = Object.FindObjectOfType<Bus>();
        var end = bus.GetDot(1);
        User.Drag(end, 4f, -2f, 7f, -2.5f);
        end.SendMessage("OnMouseExit");
        // The drag ends at y -2.5 but the end stays at y -2: only its x follows the pointer.
        Assert.Equal("(7.00, -2.00, 0.00)", end.transform.position.ToString());
        // The bus was placed at x 3, so the end at world x 7 gives local x 7 - 3 = 4. The other
        // end stays at local -1, which is world x 2.
        Assert.Equal("(-1.00, 0.00, 0.00) (4.00, 0.00, 0.00)", Points(bus.gameObject));
        var collider = bus.GetComponent<BoxCollider2D>();
        // The collider offset 1.5 is the midpoint of the line's local ends, -1 and 4.
        Assert.Equal((4f, 1.5f), (collider.size.x, collider.offset.x));

        User.RightClick(dot);
        User.RightClick(end);
        Assert.Empty(Object.FindObjectsOfType<Connection>());
        Assert.Empty(Object.FindObjectsOfType<Bus>());
    }

    [Fact]
    public void ADrawingTooShortOrCancelledByARightClickIsDropped()
    {
        LoadSandbox();
        var surface = Scenes.Get("Drawing surface");
        // The drag covers only 0.05 on each axis, which is expected to make no connection.
        User.Drag(surface, 1f, 2f, 1.05f, 2.05f);
        User.Point(1f, 2f);
        Input.SetMouseButton(0, true);
        surface.SendMessage("OnMouseDown");
        Engine.Frame();
        User.Point(4f, 5f);
        // The right button goes down mid-drag, before the left is released. That cancels this
        // drawing, and each step gets its own frame.
        Input.SetMouseButton(1, true);
        surface.SendMessage("OnMouseDrag");
        Engine.Frame();
        Input.SetMouseButton(0, false);
        Input.SetMouseButton(1, false);
        surface.SendMessage("OnMouseUp");
        Engine.Frame();
        Assert.Empty(Object.FindObjectsOfType<Connection>());
    }

    [Fact]
    public void InPlayModeNothingIsDrawnOrMovedAndBusEndsAreHidden()
    {
        LoadSandbox();
        User.Drag(Scenes.Get("Drawing surface"), 1f, 2f, 4f, 5f);
        User.KeyClick(KeyCode.E, 3f, -2f);
        var end = Object.FindObjectOfType<Bus>().GetDot(1);
        // Two OnMouseOver messages must leave the end's sprite shown in sandbox mode, and the Mode
        // click must hide it.
        end.SendMessage("OnMouseOver");
        end.SendMessage("OnMouseOver");
        Assert.True(end.GetComponent<SpriteRenderer>().enabled);
        User.Click("Mode");
        Assert.False(end.GetComponent<SpriteRenderer>().enabled);
        User.Drag(Scenes.Get("Drawing surface"), 0f, 0f, 2f, 2f);
        var dot = Object.FindObjectOfType<Connection>().GetDot(2);
        User.Drag(dot, 4f, 5f, 6f, 6f);
        User.RightClick(end);
        // In play mode the dot keeps its drawn position, the new drag adds no second connection,
        // and the right click deletes no bus.
        Assert.Equal("(4.00, 5.00, -0.20)", dot.transform.position.ToString());
        Assert.Single(Object.FindObjectsOfType<Connection>());
        Assert.Single(Object.FindObjectsOfType<Bus>());
    }
}
