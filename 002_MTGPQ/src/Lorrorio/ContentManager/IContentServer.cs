/*
 * Fetches static files by path as text or raw bytes, and exposes a URL.
 */
namespace Lorrorio.ContentManager
{

	public interface IContentServer
	{
		Backend.GenericResource<string> GetStaticFile(string filePath);
		Backend.GenericResource<byte[]> GetStaticFileBytes(string filePath);

		string URL { get; }
	}
}
