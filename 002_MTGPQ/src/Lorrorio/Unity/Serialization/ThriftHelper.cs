using System;
using System.IO;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.Unity.Serialization
{
	public static class ThriftHelper
	{
		public static byte[] Serialize<P>(this TBase value) where P : TProtocol
		{
			using (TMemoryBuffer transport = new TMemoryBuffer())
			{
				using (TProtocol protocol = (TProtocol)Activator.CreateInstance(typeof(P), transport))
				{
					value.Write(protocol);
					return transport.GetBuffer();
				}
			}
		}

		public static T DeserializeFromByteArray<T, P>(this byte[] data) where T : TBase, new() where P : TProtocol
		{
			T value = new T();
			using (TMemoryBuffer transport = new TMemoryBuffer(data))
			{
				using (TProtocol protocol = (TProtocol)Activator.CreateInstance(typeof(P), transport))
				{
					value.Read(protocol);
				}
			}
			return value;
		}

		public static T DeserializeFromJSONFile<T>(string path) where T : TBase, new()
		{
			return File.ReadAllBytes(path).DeserializeFromByteArray<T, TJSONProtocol>();
		}
	}
}
