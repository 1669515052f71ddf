// Stand-in for Android.Resource.Layout (android.R.layout): the framework item layouts the app uses, ids as in
// framework-res.apk, and what each is made of there (a TextView or a CheckedTextView with id text1),
// which LayoutInflater builds like the app's own layouts.
using System.Collections.Generic;

namespace Android
{
    public partial class Resource
    {
        public partial class Layout
        {
            public const int SimpleListItem1 = 0x01090003;
            public const int SimpleSpinnerItem = 0x01090008;
            public const int SimpleSpinnerDropDownItem = 0x01090009;
            public const int SimpleDropDownItem1Line = 0x0109000a;
            public const int SelectDialogSingleChoice = 0x01090012;

            const string Text1 = "<{0} xmlns:android='http://schemas.android.com/apk/res/android' android:id='@android:id/text1' android:layout_width='match_parent' android:layout_height='wrap_content' />";

            // Stand-in only: the XML of each framework layout above.
            internal static readonly Dictionary<int, string> Framework = new Dictionary<int, string>
            {
                [SimpleListItem1] = string.Format(Text1, "TextView"),
                [SimpleSpinnerItem] = string.Format(Text1, "TextView"),
                [SimpleSpinnerDropDownItem] = string.Format(Text1, "CheckedTextView"),
                [SimpleDropDownItem1Line] = string.Format(Text1, "TextView"),
                [SelectDialogSingleChoice] = string.Format(Text1, "CheckedTextView"),
            };
        }
    }
}
