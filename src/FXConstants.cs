/*
 * Holds private string constants for status reporting and for recognizing font files, as short Mac
 * file codes and dotted Windows extensions.
 */
namespace FontXChange {
	public static class FXConstants
	{
		private const string kStatus = "status";
		private const string kStatusSuccess = "success";

		//REPORT - data.
		private const string kScanFolderComplete = "kScanFolderComplete";

		//EXTENSIONS - data.
		private const string kSuitcaseFile = "FFIL";
		/// <summary>
		/// Differs from kSuitcaseFile only by letter case, so telling them apart needs a
		/// case-sensitive comparison.
		/// </summary>
		private const string kBitmapFile = "ffil";
		private const string kTrueTypeMacFile = "tfil";
		private const string kPostscriptMacFile = "LWFN";
		/// <summary>
		/// Windows entries keep the leading dot, unlike the Mac codes.
		/// </summary>
		private const string kTrueTypeWinFile = ".ttf";
		private const string kOpenTypeFile = ".otf";
		private const string kTrueTypeCollectionFile = ".ttc";
		private const string kPostscriptWinBinaryFile = ".pfb";
		private const string kPostscriptWinASCIIFile = ".pfa";
		private const string kWindowsBitmapFile = ".pfm";
	}
}
