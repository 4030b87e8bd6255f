namespace FontXChange {
	/// <summary>
	///     Different kind of tests we can encounter, in no particular grouping.
	/// </summary>
	public enum DiagnosisType
	{
		/// <summary>
		///     File is missing a data fork on the Mac, cannot be found on Windows.
		/// </summary>
		kFileStructure,

		/// <summary>
		///     Bitmap file is missing.
		/// </summary>
		kMissingBitmaps,

		/// <summary>
		///     Outline file is missing, both on Windows and Mac
		/// </summary>
		kMissingPostscripts,

		/// <summary>
		///     There is more than one file with the same name in the group.
		/// </summary>
		kDuplicateFonts,

		/// <summary>
		///     File system access permission for at least one file is flawed.
		/// </summary>
		kFileAccess,

		/// <summary>
		///     Marker for the maximum we can do, if something is wrong.
		/// </summary>
		kTotalTestCount
	}
}
