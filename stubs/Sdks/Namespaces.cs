// Namespaces of maker and third-party SDKs that the app's files name in `using` lines but call nothing from. No registry
// serves them for .NET 10; each gets one internal marker type so that the namespace exists (nothing else is needed):
//   GhostscriptSharp (PDF to image), SQLite.Net (SQLite.Net-PCL; its API differs from sqlite-net-pcl's namespace SQLite),
//   ZXing.Mobile and ZXing.Net.Mobile.Android (ZXing.Net.Mobile's scanner UI), Xamarin.Controls (SignaturePad),
//   UrlImageViewHelper (older UrlImageViewHelper releases; the helper itself is Koush.UrlImageViewHelper),
//   UrlResourceImageView, Com.Workday.Widgets, AdbMobile and ADBMobile_XamarinAndroidBinding (Adobe binding namespaces),
//   Com.Synevan.Ifc.Util, Com.Synevan.Telehealth.Tabconstants, and the secure-messaging SDK's
//   Component.Provider, UI.Fragment, UI.Views, Exceptions and Data.Entity.Token namespaces.
namespace GhostscriptSharp { internal static class Namespace { } }
namespace SQLite.Net { internal static class Namespace { } }
namespace ZXing.Mobile { internal static class Namespace { } }
namespace ZXing.Net.Mobile.Android { internal static class Namespace { } }
namespace Xamarin.Controls { internal static class Namespace { } }
namespace UrlImageViewHelper { internal static class Namespace { } }
namespace UrlResourceImageView { internal static class Namespace { } }
namespace Com.Workday.Widgets { internal static class Namespace { } }
namespace AdbMobile { internal static class Namespace { } }
namespace ADBMobile_XamarinAndroidBinding { internal static class Namespace { } }
namespace Com.Synevan.Ifc.Util { internal static class Namespace { } }
namespace Com.Synevan.Telehealth.Tabconstants { internal static class Namespace { } }
namespace Com.Synevan.Securemessaging.Component.Provider { internal static class Namespace { } }
namespace Com.Synevan.Securemessaging.UI.Fragment { internal static class Namespace { } }
namespace Com.Synevan.Securemessaging.UI.Views { internal static class Namespace { } }
namespace Com.Synevan.Securemessaging.Exceptions { internal static class Namespace { } }
namespace Com.Synevan.Securemessaging.Data.Entity.Token { internal static class Namespace { } }
