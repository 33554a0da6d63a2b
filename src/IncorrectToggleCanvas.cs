/*
 * Shows the assigned canvas each time CountToggles reports a wrong toggle while this component is
 * enabled, and DisableCanvas hides it again.
 */
using UnityEngine;

public class IncorrectToggleCanvas : MonoBehaviour
{
    [SerializeField] private Canvas _canvas;
    void OnEnable()
    {
        CountToggles.d_OnIncorrectToggle += EnableCanvas;
    }

    void OnDisable()
    {
        CountToggles.d_OnIncorrectToggle -= EnableCanvas;
    }

    private void EnableCanvas()
    {
        _canvas.enabled = true;
    }



    public void DisableCanvas()
    {
        _canvas.enabled = false;
    }
}
