/*
 * Hides the GameObject assigned as _window when the attached Button is clicked, while pointer-down
 * events are received and do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class CloseNPWindowButton : MonoBehaviour, IPointerDownHandler
{
    [SerializeField] private GameObject _window;
    public void OnPointerDown(PointerEventData eventData)
    {
        
    }
    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        _window.SetActive(false);
    }
}
