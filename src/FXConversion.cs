namespace FontXChange {

	/// <summary>
	///     Various type of conversion we can use.
	/// </summary>
	public enum ConversionType
	{
		/// <summary>
		///     Convert to various online web fonts, the ones used in a web
		///     browser. These have typically an extension like .WOFF, .WOFF2,
		///     .TTF, .EOT or .SVG.
		/// </summary>
		kTargetWebFont,

		/// <summary>
		///     Convert to open type fonts.
		/// </summary>
		kTargetOpenType,

		/// <summary>
		///     Convert to TrueType fonts. There are plenty of those on Macs
		///     and PCs, and virtually everyone needs to handle this format.
		/// </summary>
		kTargetTrueType,

		/// <summary>
		///     Convert to old-style PostScript Type 1 fonts. These typically use
		///     the extensions .PF1, .PF2, .PFB, .PFA or .PFM. They are definitely
		///     obsolete, but some platforms may still require this type.
		/// </summary>
		kTargetType1
	}

	/// <summary>
	///     Defines a list of possible encodings we could update a character string to.
	///     Please keep in mind, that the Mac OS 9 and classic Windows
	///     systems may still handle 1 byte characters in their native code, later implementations
	///     will almost always work with double-byte or quadruple-byte characters.
	/// 
	///     The one "strange" option is kEncodingKeepOriginal. This means that whatever
	///     we got from the source, we save to destination just as we got it. This is the only
	///     "safe" mean that won't corrupt anything, but it excludes finding a translation for
	///     characters that are not available in the original font.
	/// </summary>
	public enum ConversionEncoding
	{
		/// <summary>
		///   Use whatever encoding we find, and save it in the same way as the original font.
		/// </summary>
		kEncodingKeepOriginal = 0,

		/// <summary>
		///     FontXChange automatically checks what is needed, potentially overwriting the original encoding.
		/// </summary>
		kEncodingAutomatic = 1,

		/// <summary>
		///     The encoding as used by Adobe's own Type 1 fonts, described @
		///     @see http://partners.adobe.com/public/developer/en/font/5176.CFF.pdf
		/// </summary>
		kEncodingAdobeStandard,

		/// <summary>
		///     The encoding as used by Apple's classic Mac OS systems.
		/// </summary>
		kEncodingMacStandard,

		/// <summary>
		///     The encoding as used by Windows 3.x - 3.11, this is the most
		///     common way to encode Windows fonts, with the possibility to extend
		///     them later on.
		/// </summary>
		kEncodingWindowsStandard,

		/// <summary>
		///     Unicode, the ultimate Windows way.
		/// </summary>
		kEncodingUnicode,

		/// <summary>
		///     Table ISO-8859-1, the "Western" encoding. Designed for English
		///     speaking cultures, but can also display most Western European
		///     languages.
		/// </summary>
		kEncodingLatin1,

		/// <summary>
		///     ISO Latin 2.
		/// </summary>
		kEncodingLatin2,

		/// <summary>
		///     ISO Latin 3.
		/// </summary>
		kEncodingLatin3,

		/// <summary>
		///     ISO Latin 4.
		/// </summary>
		kEncodingLatin4,

		/// <summary>
		///     ISO Latin 5.
		/// </summary>             
		kEncodingLatin5,

		/// <summary>
		///     ISO Latin 6.
		/// </summary>
		kEncodingLatin6,

		/// <summary>
		///     ISO Latin 7.
		/// </summary>
		kEncodingLatin7,

		/// <summary>
		///     ISO Latin 8.
		/// </summary>
		kEncodingLatin8,                     

		/// <summary>
		///     ISO Cyrillic alphabet, mostly used for Russian and Ukrainian.
		/// </summary>
		kEncodingCrylic,

		/// <summary>
		///     ISO Arabic alphabet.
		/// </summary>
		kEncodingArabic,

		/// <summary>
		///     ISO Greek alphabet.
		/// </summary>
		kEncodingGreek,

		/// <summary>
		///     ISO Hebrew alphabet.
		/// </summary>
		kEncodingHebrew,

		/// <summary>
		///     ISO Thai.
		/// </summary>
		kEncodingThai,

		/// <summary>
		///     KOI-8, a code page used for Russian.
		/// </summary>
		kEncodingKOI8,

		/// <summary>
		///     The Symbol character sets, typically used by the first Postscript fonts.
		/// </summary>
		kEncodingSymbol,

		/// <summary>
		///     Base character sets of custom fonts.
		/// </summary>
		kEncodingTextBase
	}
}
