/*
 * Password prompt that hides when CheckPassword.Main accepts the typed text; otherwise it clears
 * the field and shows an error placeholder. OnAuthorization is the only method here that shows the
 * prompt, and Start hides it after wiring the button.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CheckPasswordWindow : MonoBehaviour, IPointerDownHandler
{
    [SerializeField] GameObject _checkPasswordWindow;
    [SerializeField] TMP_InputField _inputFieldPassword;
    [SerializeField] Button _button;
    public void OnPointerDown(PointerEventData eventData)
    {

    }

    void Start()
    {
        _button.onClick.AddListener(OnClick);
        _checkPasswordWindow.SetActive(false);
    }
    public void OnAuthorization()
    {
        _checkPasswordWindow.SetActive(true);
    }
    private void OnClick()
    {
        IsAuthorized(CheckPassword.Main(_inputFieldPassword.text));
    }

    /// <summary>
    /// On failure the window stays open for another try.
    /// </summary>
    private void IsAuthorized(bool isAuthorized)
    {
        if (isAuthorized)
        {
            _checkPasswordWindow.SetActive(false);
            return;
        }
        _inputFieldPassword.text = string.Empty;
        _inputFieldPassword.placeholder.GetComponent<TextMeshProUGUI>().text = "Неправильний пароль";
    }
    private void OnDestroy()
    {
        
    }
}
