// Thrift replacement: the transport base, the bytes under a protocol.
using System;
using System.IO;

namespace Thrift.Transport
{
    public abstract class TTransport : IDisposable
    {
        public abstract int Read(byte[] buf, int off, int len);
        public abstract void Write(byte[] buf, int off, int len);

        public void ReadAll(byte[] buf, int off, int len)
        {
            int got = 0;
            while (got < len)
            {
                int n = Read(buf, off + got, len - got);
                if (n <= 0)
                    throw new EndOfStreamException("Thrift transport: no more data");
                got += n;
            }
        }

        public virtual void Dispose()
        {
        }
    }
}
