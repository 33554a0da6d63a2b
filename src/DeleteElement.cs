/*
 * Destroys the assigned element object when OnClick runs.
 */
using UnityEngine;

public class DeleteElement : MonoBehaviour
{
    [SerializeField] private GameObject _element;

    public void OnClick()
    {
        Destroy(_element);
    }
}
