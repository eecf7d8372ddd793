using Lorrorio.Localization;

using Lorrorio.Localization.Data;

namespace Lorrorio.Localization.Transcoder {
	/// <summary>
	/// Manages the transcoder (conversion) of raw data to the LocalizationData objects
	/// </summary>
	public interface IExternalSourceTranscoder:ITranscoder {

		/// <summary>
		/// Takes only an output path, unlike IFileTranscoder, which also takes an input path.
		/// </summary>
		bool Transcode (string outputPath);

	}

}
