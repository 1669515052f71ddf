/*
 * A LinearLayout that inflates a label and a value TextView into itself and lets callers fill both
 * through SetText, with a colon added after the label.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace CrossCarrier.Droid
{
    public class SupportNumberView : LinearLayout
    {
        private Context context;
        private TextView numberViewLabel;
        private TextView numberViewValue;

        /// <summary>
        /// All three constructors route through InitializeViews, so creation from XML and from code
        /// produce the same children.
        /// </summary>
        public SupportNumberView(Context context) : base(context)
        {
            InitializeViews(context);
        }

        public SupportNumberView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            InitializeViews(context);
        }

        public SupportNumberView(Context context, IAttributeSet attr, int defStyle) : base(context, attr, defStyle)
        {
            InitializeViews(context);
        }

        private void InitializeViews(Context inContext)
        {
            context = inContext;

            // Inflating with this as the root attaches the layout's views to this LinearLayout,
            // which is why the two lookups below find them.
            var view = ((LayoutInflater)context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.support_number_view, this);

            numberViewLabel = view.FindViewById<TextView>(Resource.Id.support_number_view_label);
            numberViewValue = view.FindViewById<TextView>(Resource.Id.support_number_view_value);
            numberViewValue.SetLinkTextColor(BrandManager.GetPrimaryColor());
        }

        public void SetText(string labelText, string valueText)
        {
            // For example, SetText("Phone", value) shows "Phone:" as the label.
            numberViewLabel.Text = labelText + ":";
            numberViewValue.Text = valueText;
        }
    }
}
