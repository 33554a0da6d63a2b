/*
 * Checks a typed password against the salt and hash stored in ProjectData, and hashes passwords
 * for storage. HashPassword runs SHA-256 over the UTF-8 password bytes followed by the salt, then
 * returns Base64 of the salt followed by that 32-byte digest. Main hashes the input the same way
 * with the stored salt and compares the two strings. A match also invokes the isAuthorized
 * delegate with true.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class CheckPassword
{
    public static IsAuthorized isAuthorized;
    public delegate void IsAuthorized(bool isSandbox);

    public static bool Main(string password)
    {
        // With an empty stored hash or a zero-length salt, every input is refused.
        if (ProjectData._projectPasswordHash == string.Empty || ProjectData._projectPasswordSalt.Length == 0)
        {
            return false;
        }
        return CompareHash(password);
    }
    static bool CompareHash(string password)
    {
        string passwordHash = ProjectData._projectPasswordHash;
        byte[] salt = ProjectData._projectPasswordSalt;
        if (HashPassword(password, salt) == passwordHash)
        {           
            // The delegate is invoked without a null check, so a handler must be subscribed before
            // a correct password is entered, or this call throws.
            isAuthorized(true);
            return true;
        }
        return false;
    }
    public static string HashPassword(string password, byte[] salt)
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
            // Example: a 16-byte salt and a 32-byte digest give 48 bytes, which Base64 encodes to
            // 64 characters.
            Buffer.BlockCopy(salt, 0, saltAndHashBytes, 0, salt.Length);
            Buffer.BlockCopy(hashBytes, 0, saltAndHashBytes, salt.Length, hashBytes.Length);

            // Convert the byte array to a string
            return System.Convert.ToBase64String(saltAndHashBytes);
        }
    }
}
