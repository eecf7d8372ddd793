using Lorrorio.Localization.Data;

namespace Lorrorio.Localization.Transcoder {

	/// <summary>
	/// Describes the allowed file types for localization
	/// </summary>
	public enum FileTranscoderSource {
		/// <summary>
		/// json is zero, so a default FileTranscoderSource value is json. The lowercase names are
		/// what ToString returns.
		/// </summary>
		json,
		shub
	}

	/// <summary>
	/// Specific interface for source entries, this is an interface for all file system based transcoders: json, xls, shub, etc...
	/// </summary>
	public interface IFileTranscoder:ITranscoder {

		/// <summary>
		/// Describes the type of the source file
		/// </summary>
		/// <value>Transcoder file source type.</value>
		FileTranscoderSource Source {
			// Get-only, so callers can read a transcoder's source type but not change it.
			get;
		}

		/// <summary>
		/// Transcodes the specified file from the source to the output path selected
		/// </summary>
		/// <returns><c>true</c>, if transcodeing is succesful, <c>false</c> otherwise.</returns>
		/// <param name="inputPath">File input path.</param>
		/// <param name="outputPath">File output path.</param>
		bool Transcode (string inputPath, string outputPath);

		/// <summary>
		/// Parses the file path directly to LocalizationData object
		/// </summary>
		/// <returns>The to localization data.</returns>
		/// <param name="filePath">File path.</param>
		LocalizationData ParseToLocalizationData (string filePath);
	}
}
