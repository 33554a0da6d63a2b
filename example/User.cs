// The host's part: a user's actions, delivered as the engine would deliver them (input set for the
// next frame, mouse messages sent to the object under the pointer, buttons clicked, fields typed).
// Each action ends by running a frame.
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class User
{
    public static void Click(string button) => Click(Scenes.Get(button));

    public static void Click(GameObject button)
    {
        button.GetComponent<Button>().Click();
        Engine.Frame();
    }

    public static void Type(string field, string text) => Type(Scenes.Get(field), text);

    public static void Type(GameObject field, string text)
    {
        field.GetComponent<TMP_InputField>().Type(text);
        Engine.Frame();
    }

    /// <summary>Moves the pointer over a world point.</summary>
    public static void Point(float x, float y)
    {
        Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0f));
        Input.mousePosition = new Vector3(screen.x, screen.y, 0f);
    }

    /// <summary>Drags a toolbar card and drops it over a world point.</summary>
    public static void DragCard(string card, float x, float y)
    {
        Point(x, y);
        Scenes.Get(card).GetComponent<Toolbar_Card>().OnEndDrag(new PointerEventData());
        Engine.Frame();
    }

    /// <summary>Holds a key and clicks the left button over a world point.</summary>
    public static void KeyClick(KeyCode key, float x, float y)
    {
        Input.SetKey(key, true);
        Point(x, y);
        Input.SetMouseButton(0, true);
        Engine.Frame();
        Input.SetMouseButton(0, false);
        Input.SetKey(key, false);
    }

    /// <summary>Hovers a target at one point, presses the left button, drags to another point and
    /// releases.</summary>
    public static void Drag(GameObject target, float fromX, float fromY, float toX, float toY)
    {
        Point(fromX, fromY);
        target.SendMessage("OnMouseOver");
        Input.SetMouseButton(0, true);
        target.SendMessage("OnMouseDown");
        Engine.Frame();
        Point(toX, toY);
        target.SendMessage("OnMouseDrag");
        Engine.Frame();
        Input.SetMouseButton(0, false);
        target.SendMessage("OnMouseUp");
        Engine.Frame();
    }

    /// <summary>A left click on a target under the pointer.</summary>
    public static void Press(GameObject target)
    {
        Input.SetMouseButton(0, true);
        target.SendMessage("OnMouseDown");
        target.SendMessage("OnMouseUp");
        Engine.Frame();
        Input.SetMouseButton(0, false);
    }

    /// <summary>A right click on a target under the pointer.</summary>
    public static void RightClick(GameObject target)
    {
        Input.SetMouseButton(1, true);
        target.SendMessage("OnMouseOver");
        Engine.Frame();
        Input.SetMouseButton(1, false);
    }
}
