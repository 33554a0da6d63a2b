/*
 * Hides a context-menu canvas and its optional queue container. It first calls
 * OrderArray.GetQueue, which rebuilds and sorts that Queue list.
 */
using UnityEngine;

public class CloseContextMenu : MonoBehaviour
{
    [SerializeField] private GameObject _canvas;
    [SerializeField] private GameObject _queueContainer;
    void Start()
    {
    }
    void Update()
    {

    }
    public void Close()
    {
        FindObjectOfType<OrderArray>().GetQueue();

        _canvas.SetActive(false);
        if (_queueContainer != null)
        {
            _queueContainer.SetActive(false);
        }
    }

}
