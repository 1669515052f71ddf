// Stand-in for Xamarin.Android.Net.AndroidClientHandler (HTTP through java.net.HttpURLConnection): here the
// requests go to .NET's own HttpClientHandler, with its cookies, proxy and certificate settings.
using System.Net.Http;

namespace Xamarin.Android.Net
{
    public partial class AndroidClientHandler : HttpClientHandler
    {
    }
}
