/*
 * Extension methods convert Thrift objects to and from byte arrays with the binary protocol.
 * Serialization goes through a helper. Deserialization reads into the instance it is called on and
 * returns that same instance, filled in place.
 */
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace MTGPQ.Service {
    public static class TBaseExtension {
        public static byte[] ToByteArray(this TBase t) {
            return Lorrorio.Unity.Serialization.ThriftHelper.Serialize<TBinaryProtocol>(t);
        }

        /// <summary>
        /// The typed form returns T, so a caller can write new Foo().FromByteArray(bytes) and get a
        /// Foo back.
        /// </summary>
        public static T FromByteArray<T>(this T t, byte[] bytes) where T : class, TBase, new() {
            using (TMemoryBuffer trans = new TMemoryBuffer(bytes)) {
                using (TBinaryProtocol iprot = new TBinaryProtocol(trans)) {
                    t.Read(iprot);
                    return t;
                }
            }
        }

        /// <summary>
        /// Same read as above, returned as TBase for callers that only hold the base type.
        /// </summary>
        public static TBase FromByteArrayGeneric(this TBase t, byte[] bytes) {
            using (TMemoryBuffer trans = new TMemoryBuffer(bytes)) {
                using (TBinaryProtocol iprot = new TBinaryProtocol(trans)) {
                    t.Read(iprot);
                    return t;
                }
            }
        }
    }
}
