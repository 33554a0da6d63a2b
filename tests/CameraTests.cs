/*
 * Drives the sample scene's camera with a middle-button drag and two scroll-wheel inputs. It then
 * checks the camera's position, its orthographic size, and where the drawing surface ends up and
 * how it is scaled.
 */
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest
{
    [Fact]
    public void PansWithTheMiddleButtonZoomsWithTheWheelAndTheSurfaceFollows()
    {
        Load("SampleScene");
        var camera = Camera.main;
        User.Point(0f, 0f);
        Input.SetMouseButton(2, true);
        Engine.Frame();
        User.Point(2f, 1f);
        Engine.Frame(3);
        Input.SetMouseButton(2, false);
        Engine.Frame();
        // The pointer moves by (2, 1) while the middle button is held, and the camera is expected
        // at (-2, -1), the opposite sign, with z still at -10.
        Assert.Equal("(-2.00, -1.00, -10.00)", camera.transform.position.ToString());

        Input.SetAxis("Mouse ScrollWheel", 0.1f);
        Engine.Frame();
        Assert.Equal(4f, camera.orthographicSize, 4);
        Input.SetAxis("Mouse ScrollWheel", 1f);
        Engine.Frame(2);
        // Two frames of a full wheel step must end at exactly 1, with no tolerance, unlike the
        // four-decimal check after the small step.
        Assert.Equal(1f, camera.orthographicSize);
        var surface = Scenes.Get("Drawing surface").transform;
        // The surface is expected at the camera's x and y but at z 0, which shows it follows the
        // pan.
        Assert.Equal(("(-2.00, -1.00, 0.00)", "(0.20, 0.20, 0.20)"), (surface.position.ToString(), surface.localScale.ToString()));
    }
}
