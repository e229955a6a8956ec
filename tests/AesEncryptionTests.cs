using AesEncryption;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using CybeLor.AppSuite.Controls;
using System;
using System.Security.Cryptography;
using Xunit;

namespace Tests;

public class AesEncryptionTests
{
    [Fact]
    public void AesCipherRoundTrips()
    {
        using var cipher = new AesCipher();
        var encryptedText = cipher.EncryptText("Grüße, 世界");
        Assert.NotEqual("Grüße, 世界", encryptedText);
        Assert.Equal("Grüße, 世界", cipher.DecryptText(encryptedText));
        byte[] data = [0, 1, 2, 3, 255];
        var encryptedData = cipher.EncryptBytes(data);
        Assert.NotEqual(data, encryptedData);
        Assert.Equal(data, cipher.DecryptBytes(encryptedData));
    }

    [Fact]
    public void AesCipherEmptyAndForeignData()
    {
        using var cipher = new AesCipher();
        Assert.Equal("", cipher.EncryptText(null));
        Assert.Equal("", cipher.DecryptText(""));
        Assert.ThrowsAny<CryptographicException>(() => cipher.DecryptBytes([1, 2, 3]));
    }

    [AvaloniaTheory]
    [InlineData("user@example.com", true)]
    [InlineData("john.doe@mail.example.org", true)]
    [InlineData("mailto:user@example.com", true)]
    [InlineData("user", false)]
    [InlineData("@example.com", false)]
    [InlineData("user@", false)]
    [InlineData("1user@example.com", false)]
    [InlineData("http://example.com", false)]
    public void EmailAddressTextBoxChecksText(string text, bool isValid)
    {
        var textBox = new EmailAddressTextBox { Text = text };
        Assert.Equal(isValid, textBox.IsTextValid);
        Assert.Equal(!isValid, DataValidationErrors.GetHasErrors(textBox));
        Assert.Equal(isValid ? new Uri("mailto:" + text.Replace("mailto:", "")) : null, textBox.Object);
    }

    [AvaloniaFact]
    public void EmailAddressTextBoxShowsAddress()
    {
        var textBox = new EmailAddressTextBox { Object = new Uri("mailto:john.doe@mail.example.org") };
        Assert.Equal("john.doe@mail.example.org", textBox.Text);
        Assert.True(textBox.IsTextValid);
    }
}
