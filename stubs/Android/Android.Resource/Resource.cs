// Stand-in for more of Android.Resource (android.R): framework attribute and colour ids, values as in framework-res.apk.
namespace Android
{
    public partial class Resource
    {
        public partial class Attribute
        {
            public const int StateChecked = 0x010100a0;
            public const int StateEnabled = 0x0101009e;
            public const int StateFocused = 0x0101009c;
            public const int StatePressed = 0x010100a7;
            public const int StateSelected = 0x010100a1;
        }

        public partial class Color
        {
            public const int Transparent = 0x0106000d;
        }
    }
}
