using System.IO;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.Serialization.Export
{
	/// <summary>
	/// Reads a game-data file: a Thrift struct in the binary encoding
	/// </summary>
	public static class SerializationFrontEnd
	{
		public static T Accept<T>(string path) where T : TBase, new()
		{
			return Accept<T>(File.ReadAllBytes(path));
		}

		public static T Accept<T>(byte[] data) where T : TBase, new()
		{
			T value = new T();
			using (TMemoryBuffer transport = new TMemoryBuffer(data))
			{
				using (TBinaryProtocol protocol = new TBinaryProtocol(transport))
				{
					value.Read(protocol);
				}
			}
			return value;
		}
	}

	/// <summary>
	/// Writes a game-data file that SerializationFrontEnd reads
	/// </summary>
	public static class SerializationBackend
	{
		public static void Persist<T>(string path, T value) where T : TBase
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, Lorrorio.Unity.Serialization.ThriftHelper.Serialize<TBinaryProtocol>(value));
		}
	}
}
