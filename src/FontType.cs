namespace FontXChange {
	/// <summary>
	///     Defines the various type of every font an app needs to handle. More types can be
	///     added over time.
	/// </summary>
	public enum FontType
	{
		/// <summary>
		///     Most commonly found on Mac machines. The only "natively embedded" bitmap format,
		///     can be a real problem if the user installs too many fonts of this type.
		/// </summary>
		Bitmap,

		/// <summary>
		///     Very old format, that requires two files that must always be kept in perfect sync.
		/// </summary>
		PostScript1,

		/// <summary>
		///     A comparatively modern font type, which can contain PostScript or TrueType flavored glyphs.
		/// </summary>
		OpenType,

		/// <summary>
		///     Basically true type, but there are many subspecies.
		/// </summary>
		TrueType,

		/// <summary>
		///     Special TrueType sub font, containing a family of TrueType files grouped to one unit.
		/// </summary>
		TrueTypeCollection,
		
		/// <summary>
		///    Open Type Font for web server.
		/// </summary>
		WebOpenType
	}
}
