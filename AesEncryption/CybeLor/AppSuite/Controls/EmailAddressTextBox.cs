/*
 * Restricts a URI text box to email addresses: base parsing produces the Uri, ConvertToText shows
 * it without its "mailto:" prefix, and TryConvertToObject also requires the mailto scheme and a
 * regex match on that shown text.
 */
using CybeLor.Controls;
using System;
using System.Text.RegularExpressions;

namespace CybeLor.AppSuite.Controls;

/// <summary>
/// <see cref="UriTextBox"/> which support only email address ('mailto:' URI scheme).
/// </summary>
class EmailAddressTextBox : UriTextBox
{
	// Static fields.
	static readonly Regex EmailAddressPathRegex = new Regex(Global.Run(static () =>
	{
		const char hyphen = '-';
		const string dot = @"\.";
		const char at = '@';
		// A name part starts with a letter and continues with letters, digits or hyphens, so
		// "ab-1" matches but "-ab" does not.
		var namePart = $@"[\p{{L}}-[{hyphen}]][\p{{L}}\p{{N}}{hyphen}]*";
		var delimitedNamePart = $@"(?<=^|{dot}|{at}){namePart}(?=$|{dot}|{at})";
		return $"{delimitedNamePart}({dot}{delimitedNamePart})*{at}{delimitedNamePart}({dot}{delimitedNamePart})*";
	}));


	/// <summary>
	/// Initialize new <see cref="EmailAddressTextBox"/> instance.
	/// </summary>
	public EmailAddressTextBox()
	{
		this.DefaultUriScheme = Uri.UriSchemeMailto;
	}


	/// <inheritdoc/>
	protected override string? ConvertToText(Uri? obj)
	{
		var text = base.ConvertToText(obj);
		// "mailto:" is seven characters, so slicing from 7 leaves the bare address.
		if (text?.StartsWith(Uri.UriSchemeMailto) == true)
			return text[7..];
		return text;
	}


	/// <inheritdoc/>
	protected override bool TryConvertToObject(string? text, out Uri? obj)
	{
		if (!base.TryConvertToObject(text, out obj) || obj is null)
			return false;
		// Matches the address without its prefix, as the regex has no scheme part.
		if (!EmailAddressPathRegex.IsMatch(this.ConvertToText(obj)!) || obj.Scheme != Uri.UriSchemeMailto)
			return false;
		return true;
	}
}
