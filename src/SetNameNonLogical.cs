using TMPro;
using UnityEngine;

/// <summary>
/// Edits a common element's name through an input field, which is filled from the element each time
/// it is enabled.
/// </summary>
public class SetNameNonLogical : MonoBehaviour
{

    [SerializeField] private TMP_InputField inputField;
    [SerializeField] private CommonElement _Element;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnEnable()
    {
        inputField.text = _Element.GetName();
    }

    public void OnEndEdit()
    {
        // This updates only the stored name; the label text changes when SetName is next called on
        // the display.
        _Element.SetName(inputField.text);
    }

}
