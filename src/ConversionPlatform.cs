namespace FontXChange {
	/// <summary>
	///     Defines the list of devices we may want to consider in the file
	///     scanning process: operating systems, web servers and the like.
	/// </summary>
	public enum ConversionPlatform
	{
		/// <summary>
		///     Save the font as WOFF, a compact and header rich font format
		///     for web servers.
		/// </summary>
		kWebFontWOFF = 0,

		/// <summary>
		///     Save the font as WOFF2, a WOFF version with better compression
		///     and higher requirements in the client-side browser.
		/// </summary>
		kWebFontWOFF2,

		/// <summary>
		///     Save the font as SVG - XML and vector curves
		///     all the way. This format lets you see what the font does with higher level
		///     xml-based SVG tools
		/// </summary>
		kWebFontSVG,

		/// <summary>
		///     Save the font as EOT, the old IE-based embedded font file.
		/// </summary>
		kWebFontEOT,

		/// <summary>
		///     Save the font in all web font formats.
		/// </summary>
		kWebFontAll,

		/// <summary>
		///     Just save the resulting font in Mac OS Roman style, even if it is a PC font.
		/// </summary>
		kMacintosh,

		/// <summary>
		///     Save the font in Windows Latin 1 form, even if it is a Mac font.
		/// </summary>
		kWindows,

		/// <summary>
		///     There is no sane value for this type of platform.
		/// </summary>
		kUndefined
	}
}
