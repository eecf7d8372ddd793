// Thrift replacement: a generated struct that also reads itself from a protocol.
namespace Thrift.Protocol
{
    public interface TBase : TAbstractBase
    {
        void Read(TProtocol iprot);
    }
}
