/*
 * Zooms the main orthographic camera with the mouse wheel, using the step size read from
 * EditPreferences.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour
{
    private Camera _camera;
    private float _zoomValue;
    void Awake()
    {
        _camera = Camera.main;
    }

    private void Update()
    {
        float scrollValue = Input.GetAxis("Mouse ScrollWheel");

        if (scrollValue == 0)
        {
            return;
        }

        UpdateZoom(scrollValue);
    }

    private void UpdateZoom(float scrollValue)
    {
        _zoomValue = FindObjectOfType<EditPreferences>().CameraZoomValue();

        // Positive scroll shrinks the size and zooms in; a scroll of 0.1 with a step of 10 reduces
        // it by 1, and it has a floor of 1 but no upper limit.
        _camera.orthographicSize -= scrollValue * _zoomValue;

        if (_camera.orthographicSize < 1f)
        {
            _camera.orthographicSize = 1f;
        }
    }
}
