/*
 * Button that asks DataPersistenceManager.instance to save the level, shown only while the last
 * toggleGamemode event passed true. It subscribes in Start and unsubscribes in OnDestroy, so the
 * handler keeps running while the object is inactive and can reactivate it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ForceSaveButton : MonoBehaviour, IPointerDownHandler
{
    private Button _button;
    public void OnPointerDown(PointerEventData eventData)
    {

    }

    void Start()
    {
        ToggleSandbox.toggleGamemode += ToggleGamemode;
        _button = GetComponent<Button>();
        _button.onClick.AddListener(OnClick);
    }
    private void OnClick()
    {
        DataPersistenceManager.instance.SaveLevelManually();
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
    private void OnDestroy()
    {
        ToggleSandbox.toggleGamemode -= ToggleGamemode;
    }
}
