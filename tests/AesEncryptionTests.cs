using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using CybeLor.AppSuite.Controls;
using System;
using Xunit;

namespace Tests;

public class AesEncryptionTests
{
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
