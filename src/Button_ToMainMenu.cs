/*
 * On click, saves the level through the DataPersistenceManager singleton and then loads the
 * MainMenu scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class Button_ToMainMenu : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
    }

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);

    }

    private void OnClick()
    {
        // The save comes first so the scene's data-persistence components still exist when they
        // are gathered.
        DataPersistenceManager.instance.SaveLevel();
        SceneManager.LoadScene("MainMenu");
    }
}
