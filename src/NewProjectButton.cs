/*
 * Shows the new-project window when the required Button is clicked; nothing in this class hides
 * the window again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class NewProjectButton : MonoBehaviour, IPointerDownHandler
{
    [SerializeField] private GameObject _newProjectWindow;
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }
    void OnClick()
    {
        _newProjectWindow.SetActive(true);
    }
    public void OnPointerDown(PointerEventData eventData)
    {

    }
}
