/*
 * Opens the change-password window on click, and shows or hides itself whenever
 * ToggleSandbox.toggleGamemode fires. It subscribes in Start and unsubscribes in OnDestroy, so
 * deactivating the object does not unsubscribe it: the handler keeps running while the object is
 * hidden, and a later true value turns it back on.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChangePasswordButton : MonoBehaviour, IPointerDownHandler
{
    [SerializeField] private GameObject _window;
    [SerializeField] private Button _button;
    void Start()
    {
        ToggleSandbox.toggleGamemode += ToggleGamemode;
        _button.onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        _window.SetActive(true);
    }

    void Update()
    {

    }
    private void OnDestroy()
    {
        ToggleSandbox.toggleGamemode -= ToggleGamemode;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    private void ToggleGamemode(bool isSandbox)
    {
        if (!isSandbox)
        {
            _button.enabled = false;
            gameObject.SetActive(false);
            return;
        }
        _button.enabled = true;
        gameObject.SetActive(true);
    }
}
