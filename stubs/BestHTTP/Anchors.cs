// Stand-in for Best HTTP's namespaces that the code imports: Extensions, Authentication, Decompression.Zlib, the TLS layer.
using System.IO;

namespace BestHTTP.Extensions { internal static class Anchor { } }
namespace BestHTTP.Authentication { internal static class Anchor { } }
namespace BestHTTP.Decompression.Zlib { internal static class Anchor { } }
namespace BestHTTP.SecureProtocol.Org.BouncyCastle.Utilities.Collections { internal static class Anchor { } }

namespace BestHTTP.SecureProtocol.Org.BouncyCastle.Crypto.Tls
{
    public class TlsException : IOException
    {
        public TlsException(string message) : base(message) { }
    }
}
