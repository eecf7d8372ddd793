using Solmevio.Protection;
using Xunit;

namespace Tests.Library
{
    public class TamperingProtectionTests
    {
        [Fact]
        public void SignatureCheckIsRefusedWithoutAndroid()
        {
            Assert.False(TamperingProtection.Instance.IsAValidSignature("any signature"));
            Assert.Null(TamperingProtection.Instance.GetSignature());
        }
    }
}
