/*
 * Holds the level description in a TMP input field and copies it to and from LevelData. On a mode
 * change the field is editable only in sandbox, and outside sandbox it is hidden when empty.
 */
using UnityEngine;
using TMPro;

public class Description : MonoBehaviour, IDataPersistence
{
    [SerializeField] private TMP_InputField _inputField;

    public void LoadData(LevelData data)
    {
        _inputField.text = data._descriptionText;
    }

    public void SaveData(ref LevelData data)
    {
        data._descriptionText = _inputField.text;
    }
    private void OnEnable()
    {
        ToggleSandbox.toggleGamemode += ToggleGamemode;
    }
    private void OnDisable()
    {
        ToggleSandbox.toggleGamemode -= ToggleGamemode;
    }
    private void ToggleGamemode(bool isSandbox)
    {
        // Reactivated first, so a field hidden while empty shows again on entering sandbox.
        _inputField.gameObject.SetActive(true);
        _inputField.readOnly = !isSandbox;
        if (!isSandbox && _inputField.text == string.Empty)
        {
            _inputField.gameObject.SetActive(false);
        }
    }
}
