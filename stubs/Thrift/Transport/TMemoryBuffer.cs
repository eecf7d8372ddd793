// Thrift replacement: a transport over bytes in memory.
using System.IO;

namespace Thrift.Transport
{
    public class TMemoryBuffer : TTransport
    {
        private readonly MemoryStream stream;

        public TMemoryBuffer()
        {
            stream = new MemoryStream();
        }

        public TMemoryBuffer(byte[] buf)
        {
            stream = new MemoryStream();
            stream.Write(buf, 0, buf.Length);
            stream.Position = 0;
        }

        public byte[] GetBuffer()
        {
            return stream.ToArray();
        }

        public override int Read(byte[] buf, int off, int len)
        {
            return stream.Read(buf, off, len);
        }

        public override void Write(byte[] buf, int off, int len)
        {
            stream.Write(buf, off, len);
        }

        public override void Dispose()
        {
            stream.Dispose();
        }
    }
}
