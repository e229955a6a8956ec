using CybeLor;
using CybeLor.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace AesEncryption;

/// <summary>
/// Helper for encrypting and decrypting data with AES using key and IV embedded as resources.
/// </summary>
class AesCipher : BaseDisposable
{
    // Fields.
    readonly Aes aes;


    /// <summary>
    /// Initialize new <see cref="AesCipher"/> instance.
    /// </summary>
    public AesCipher()
    {
        this.aes = Aes.Create().Also(it =>
        {
            var assembly = this.GetType().Assembly;
            it.Key = assembly.GetManifestResourceStream(Global.Run(() => { const char k = '$', t = 'a', c = 'n', _ = 'p'; return $"{_}{t - k + c}het.privacy_aes_key.{t + c - _}in"; }))!.Use(stream => 
            {
                var data = new byte[stream.Length];
                stream.ReadExactly(data, 0, data.Length);
                return data;
            });
            it.IV = assembly.GetManifestResourceStream(Global.Run(() => { char temp = '_'; return $"Carin{temp}a{temp}{temp}{temp}{temp}Stu{temp}dio{temp}.App{temp}Suite.P{temp}r{temp}i{temp}vacy_aes_iv{temp}b{temp}in"; }))!.Use(stream => 
            {
                var data = new byte[stream.Length];
                stream.ReadExactly(data, 0, data.Length);
                return data;
            });
        });
    }


    /// <summary>
    /// Decrypt data.
    /// </summary>
    /// <param name="data">Encrypted data.</param>
    /// <returns>Decrypted data.</returns>
    public byte[] DecryptBytes(byte[] data)
    {
        using (var srcStream = new MemoryStream(data))
            return this.Decrypt(srcStream);
    }


    /// <summary>
    /// Decrypt text.
    /// </summary>
    /// <param name="text">Encrypted text in Base64 encoding.</param>
    /// <returns>Decrypted text.</returns>
    public string DecryptText(string? text) =>
        text == null || text.IsEmpty()
            ? ""
            : Convert.FromBase64String(text).Let(it => this.DecryptBytes(it).Let(data =>
                System.Text.Encoding.UTF8.GetString(data)));


    /// <inheritdoc/>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
            this.aes.Dispose();
    }


    /// <summary>
    /// Encrypt data.
    /// </summary>
    /// <param name="data">Data.</param>
    /// <returns>Encrypted data.</returns>
    public byte[] EncryptBytes(byte[] data)
    {
        using (var destStream = new MemoryStream())
        {
            using (var cryptoStream = new CryptoStream(destStream, this.aes.CreateEncryptor(), CryptoStreamMode.Write))
                cryptoStream.Write(data);
            return destStream.ToArray();
        }
    }


    /// <summary>
    /// Encrypt text to Base64 encoding.
    /// </summary>
    /// <param name="text">Text.</param>
    /// <returns>Encrypted text in Base64 encoding.</returns>
    public string EncryptText(string? text) =>
        string.IsNullOrEmpty(text)
            ? ""
            : System.Text.Encoding.UTF8.GetBytes(text).Let(data => Convert.ToBase64String(this.EncryptBytes(data)));


    // Generate random IV.
    public static byte[] NewIv() =>
        new byte[16].Also(data =>
            RandomNumberGenerator.Fill(data));


    // Generate random AES256 key.
    public static byte[] NewKey() =>
        new byte[32].Also(key =>
            RandomNumberGenerator.Fill(key));


    // Decrypt data.
    byte[] Decrypt(MemoryStream srcStream)
    {
        using (var cryptoStream = new CryptoStream(srcStream, this.aes.CreateDecryptor(), CryptoStreamMode.Read))
        {
            var destList = new List<byte>();
            var buffer = new byte[1024];
            var size = cryptoStream.Read(buffer, 0, buffer.Length);
            while (size > 0)
            {
                destList.AddRange(size == buffer.Length ? buffer : buffer.ToArray(0, size));
                size = cryptoStream.Read(buffer, 0, buffer.Length);
            }
            return destList.ToArray();
        }
    }
}
