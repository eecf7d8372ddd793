// Thrift replacement: what every generated struct can do, write itself to a protocol.
namespace Thrift.Protocol
{
    public interface TAbstractBase
    {
        void Write(TProtocol oprot, bool forceIsSet = false);
    }
}
