/*
 * Copies the linked CommonElement's name into a world-space TextMeshPro label each time SetName is
 * called.
 */
using TMPro;
using UnityEngine;

public class DisplayNameNonLogical : MonoBehaviour
{
    [SerializeField] private TextMeshPro _displayNameText;
    [SerializeField] private CommonElement _element;

    public void SetName()
    {
        _displayNameText.text = _element.GetName();
    }

}
