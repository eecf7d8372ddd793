using UnityEngine;
using Lorrorio.Localization;
using Lorrorio.Localization.Data;

namespace Lorrorio.Localization.Transcoder {
	/// <summary>
	/// Generic transcoder for the localization system
	/// </summary>
	public interface ITranscoder {

		/// <summary>
		/// Gets a value indicating whether this <see cref="ITranscoder"/> is supported in the current platform.
		/// </summary>
		/// <value><c>true</c> if is supported; otherwise, <c>false</c>.</value>
		bool IsSupported {
			// Platform support is reported twice: by this property and by the ValidateSupported
			// method. Both give a bool, and the interface does not require them to agree.
			get;
		}

		/// <summary>
		/// Exports the loaded data.
		/// </summary>
		/// <returns><c>true</c>, if data was successfully exported, <c>false</c> otherwise.</returns>
		/// <param name="data">Source data.</param>
		/// <param name="outputPath">Output path.</param>
		bool ExportData(LocalizationData data, string outputPath);

		/// <summary>
		/// Validates if the transcoder is supported for the current platform
		/// </summary>
		/// <returns><c>true</c>, if supported, <c>false</c> otherwise.</returns>
		bool ValidateSupported ();
	}
}
