/*
 * Creates a new project. On click it requires a project name, a folder path already in ProjectData
 * and a password, stores the name plus a random salt and a salted hash in ProjectData, then loads
 * "SampleScene". The salt and hash code matches CheckPassword.HashPassword byte for byte, so
 * CheckPassword.Main can verify a password set here.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;
using System;
using System.Text;
using TMPro;

/// <summary>
/// GetComponent&lt;Button&gt; in Start relies on this attribute, which makes Unity add a Button
/// when the script is attached.
/// </summary>
[RequireComponent(typeof(Button))]
public class CreateProjectButton : MonoBehaviour, IPointerDownHandler
{
    [SerializeField] private TMP_InputField _inputField_PROJECT_NAME;
    [SerializeField] private TMP_InputField _inputField_PASSWORD;
    public void OnPointerDown(PointerEventData eventData)
    {
    }

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        // An empty field, or no folder yet chosen through OpenDirButton, makes the click do
        // nothing, with no message.
        if (_inputField_PROJECT_NAME.text == string.Empty || ProjectData._projectPath == string.Empty || _inputField_PASSWORD.text == string.Empty)
        {
            return;
        }
        ProjectData._projectName = _inputField_PROJECT_NAME.text;
        CreateAndWritePassword(_inputField_PASSWORD.text);
        // ProjectData fields are static, so the values set above survive the scene load.
        SceneManager.LoadScene("SampleScene");
    }
    public static void CreateAndWritePassword(string password)
    {
        byte[] salt = GenerateSalt();
        ProjectData._projectPasswordSalt = salt;
        ProjectData._projectPasswordHash = HashPassword(password, salt);
    }
    private static byte[] GenerateSalt()
    {
        using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
        {
            byte[] salt = new byte[16];
            rng.GetBytes(salt);
            return salt;
        }
    }
    /// <summary>
    /// Private copy of CheckPassword.HashPassword; changing one without the other makes stored
    /// hashes stop matching.
    /// </summary>
    private static string HashPassword(string password, byte[] salt)
    {
        using (var sha256 = new SHA256Managed())
        {
            // Convert the password string to a byte array
            byte[] passwordBytes = Encoding.UTF8.GetBytes(password);

            // Combine the password and salt byte arrays
            byte[] saltedPasswordBytes = new byte[passwordBytes.Length + salt.Length];
            Buffer.BlockCopy(passwordBytes, 0, saltedPasswordBytes, 0, passwordBytes.Length);
            Buffer.BlockCopy(salt, 0, saltedPasswordBytes, passwordBytes.Length, salt.Length);

            // Compute the hash
            byte[] hashBytes = sha256.ComputeHash(saltedPasswordBytes);

            // Combine the salt and hash bytes for storage
            byte[] saltAndHashBytes = new byte[hashBytes.Length + salt.Length];
            Buffer.BlockCopy(salt, 0, saltAndHashBytes, 0, salt.Length);
            Buffer.BlockCopy(hashBytes, 0, saltAndHashBytes, salt.Length, hashBytes.Length);

            // Convert the byte array to a string
            return Convert.ToBase64String(saltAndHashBytes);
        }
    }
}
