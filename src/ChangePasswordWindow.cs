/*
 * Password-change dialog. The old password must pass CheckPassword.Main and the new one must not
 * be empty; a fresh 16-byte random salt and a salted SHA-256 hash of the new password are then
 * stored in ProjectData, and the window hides. A wrong old password clears that field and puts an
 * error text in its placeholder. Start hides the window after wiring the button.
 */
using System.Security.Cryptography;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChangePasswordWindow : MonoBehaviour, IPointerDownHandler
{
    [SerializeField] private TMP_InputField _inputFieldOldPassword;
    [SerializeField] private TMP_InputField _inputFieldNewPassword;
    [SerializeField] private Button _button;
    public void OnPointerDown(PointerEventData eventData)
    {

    }

    void Start()
    {
        _button.onClick.AddListener(OnClick);
        gameObject.SetActive(false);
    }

    private void OnClick()
    {
        // && short-circuits, so the new password is checked only after the old one matches. On a
        // match CheckPassword.Main also invokes CheckPassword.isAuthorized.
        if (IsAuthorized(CheckPassword.Main(_inputFieldOldPassword.text)) && IsLegit(_inputFieldNewPassword.text))
        {
            CreateAndWritePassword(_inputFieldNewPassword.text);
            OnApplyPassword();
        }
    }
    /// <summary>
    /// Replaces salt and hash together; CheckPassword.Main needs both to be non-empty before it can
    /// return true.
    /// </summary>
    public static void CreateAndWritePassword(string password)
    {
        byte[] salt = GenerateSalt();
        ProjectData._projectPasswordSalt = salt;
        ProjectData._projectPasswordHash = CheckPassword.HashPassword(password, salt);
    }
    private static byte[] GenerateSalt()
    {
        using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
        {
            // 16 bytes from the cryptographic RNG, with a new salt on each call.
            byte[] salt = new byte[16];
            rng.GetBytes(salt);
            return salt;
        }
    }

    bool IsAuthorized(bool isAuthorized)
    {
        if (isAuthorized)
        {
            return true;
        }
        _inputFieldOldPassword.text = string.Empty;
        _inputFieldOldPassword.placeholder.GetComponent<TextMeshProUGUI>().text = "Неправильний пароль";
        return false;
    }
    private void OnApplyPassword()
    {
        // Placeholders are reset before hiding so that an old error text does not show when the
        // window opens again; the typed texts themselves are kept.
        _inputFieldOldPassword.placeholder.GetComponent<TextMeshProUGUI>().text = "";
        _inputFieldNewPassword.placeholder.GetComponent<TextMeshProUGUI>().text = "";
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Only the empty string is rejected. A rejected entry clears the field and puts an error text
    /// in its placeholder.
    /// </summary>
    private bool IsLegit(string input)
    {
        if (input == string.Empty)
        {
            _inputFieldNewPassword.text = string.Empty;
            _inputFieldNewPassword.placeholder.GetComponent<TextMeshProUGUI>().text = "Пароль містить заборонені сиволи";
            return false;
        }

        return true;
    }
    private void OnDestroy()
    {
        
    }
}
