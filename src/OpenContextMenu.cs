/*
 * Opens an object's context menu on a right-click over its collider, when the last toggleGamemode
 * event passed true. Opening first deactivates every other active ContextMenu object, so only one
 * menu shows at a time, then activates this menu and its optional queue container. Awake hides the
 * menu when the object loads.
 */
using UnityEngine;

public class OpenContextMenu : MonoBehaviour
{
    [SerializeField] private GameObject _canvas;
    [SerializeField] private GameObject _queueContainer;

    private bool _isEnabled = true;

    private void OnEnable()
    {
        ToggleSandbox.toggleGamemode += ToggleIsEnabled;
    }

    private void OnDisable()
    {
        ToggleSandbox.toggleGamemode -= ToggleIsEnabled;
    }

    private void ToggleIsEnabled(bool state)
    {
        _isEnabled = state;
    }

    void Awake()
    {
        _canvas.SetActive(false);
    }
    /// <summary>
    /// OnMouseOver needs a collider on this object to fire.
    /// </summary>
    void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(1))
        {
            Open();
        }
    }
    void Open()
    {
        if (!_isEnabled)
        {
            return;
        }
        ContextMenu[] contextMenus = FindObjectsOfType<ContextMenu>();
        if (contextMenus == null)
        {
            return;
        }
        foreach (var contextMenu in contextMenus)
        {
            if (contextMenu != _canvas.GetComponent<ContextMenu>())
            {
                contextMenu.gameObject.SetActive(false);
            }
        }
        _canvas.SetActive(true);
        if (_queueContainer != null)
        {
            _queueContainer.SetActive(true);
        }
    }
}
