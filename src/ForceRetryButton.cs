/*
 * Restarts the gameplay test from a button that is shown only outside sandbox mode. On click it
 * resets CountToggles and returns every ToggleLogicalElement to its enabled state.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ForceRetryButton : MonoBehaviour, IPointerDownHandler
{
    [SerializeField] private Button _button;
    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void Start()
    {
        _button.enabled = true;
        gameObject.SetActive(true);
        // Subscribing in Start and unsubscribing only in OnDestroy keeps the handler alive while
        // the object is inactive, so it can reactivate itself when gameplay resumes.
        ToggleSandbox.toggleGamemode += ToggleGamemode;
        _button.onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        FindObjectOfType<CountToggles>().OnGamemodeEnter();
        ToggleLogicalElement[] toggles = FindObjectsOfType<ToggleLogicalElement>();
        foreach(var element in toggles)
        {
            element.Reset();
        }
    }

    void Update()
    {

    }

    void OnDestroy()
    {
        ToggleSandbox.toggleGamemode -= ToggleGamemode;
    }


    public void OnPointerDown(PointerEventData eventData)
    {
    }

    private void ToggleGamemode(bool isSandbox)
    {
        if (isSandbox)
        {
            _button.enabled = false;
            gameObject.SetActive(false);
        }
        else
        {
            _button.enabled = true;
            gameObject.SetActive(true);
        }
    }
}
