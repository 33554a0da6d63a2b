/*
 * Copies the linked ArrayElement's name into a TextMeshPro label each time SetName is called.
 */
using TMPro;
using UnityEngine;

public class DisplayName : MonoBehaviour
{
    [SerializeField] private TextMeshPro _displayNameText;
    [SerializeField] private ArrayElement _element;

    public void SetName()
    {
        _displayNameText.text = _element.GetName();
    }
}
