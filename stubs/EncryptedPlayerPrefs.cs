// Stand-in for the save-encryption script: PlayerPrefs with hashed key names and AES-encrypted values.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Keeps every value in PlayerPrefs as Base64 of (IV + AES-CBC ciphertext), under the SHA-256 hex
/// of its key name, so the save holds no readable key names or values.
/// </summary>
public static class EncryptedPlayerPrefs
{
    const string passphrase = "stand-in save passphrase";

    static byte[] key;

    public static void Init()
    {
        key = SHA256.HashData(Encoding.UTF8.GetBytes(passphrase));
    }

    public static bool HasKey(string name)
    {
        return PlayerPrefs.HasKey(Hash(name));
    }

    public static int GetInt(string name)
    {
        int value;
        return int.TryParse(GetString(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
    }

    public static void SetInt(string name, int value)
    {
        SetString(name, value.ToString(CultureInfo.InvariantCulture));
    }

    public static string GetString(string name)
    {
        string hashed = Hash(name);
        if (!PlayerPrefs.HasKey(hashed))
        {
            return "";
        }
        byte[] data = Convert.FromBase64String(PlayerPrefs.GetString(hashed));
        using (Aes aes = CreateAes())
        {
            byte[] iv = data.AsSpan(0, aes.BlockSize / 8).ToArray();
            return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(iv.Length), iv));
        }
    }

    public static void SetString(string name, string value)
    {
        using (Aes aes = CreateAes())
        {
            aes.GenerateIV();
            byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(value ?? ""), aes.IV);
            byte[] data = new byte[aes.IV.Length + cipher.Length];
            aes.IV.CopyTo(data, 0);
            cipher.CopyTo(data, aes.IV.Length);
            PlayerPrefs.SetString(Hash(name), Convert.ToBase64String(data));
        }
    }

    public static void DeleteKey(string name)
    {
        PlayerPrefs.DeleteKey(Hash(name));
    }

    static Aes CreateAes()
    {
        if (key == null)
        {
            Init();
        }
        Aes aes = Aes.Create();
        aes.Key = key;
        return aes;
    }

    static string Hash(string name)
    {
        return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(name))).ToLowerInvariant();
    }
}
