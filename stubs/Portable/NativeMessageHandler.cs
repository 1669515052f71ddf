// Stand-in for ModernHttpClient (not served by any registry): NativeMessageHandler hands
// every request to .NET's own HttpClientHandler.
using System.Net.Http;

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
    }
}
