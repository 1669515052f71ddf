/*
 * Shows a message asset as a view: the constructor inflates the message layout into this
 * LinearLayout and fills its text view with the message body converted to plain text. The text is
 * set once at construction and is not refreshed afterwards.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using CrossCarrier.JalteVex;
using CrossCarrier.JalteVex.Model;

namespace CrossCarrier.Droid
{
    public class AMTemplateMessage : LinearLayout
    {
        
        Activity context;
        private View parentView;
        private FontTextView messageTextView;

        private AssetItem assetItem;
        public event System.EventHandler<AskSelnelioEventArgs> EnableNextButton;

        public AMTemplateMessage (Activity inContext, AssetItem inAssetItem) : base(inContext)
        {
            context = inContext;
            assetItem = inAssetItem;

            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            parentView = inflater.Inflate(Resource.Layout.AMTemplateMessageView, null);
            AddView(parentView);

            messageTextView = parentView.FindViewById<FontTextView>(Resource.Id.messageTextView);
            messageTextView.Text = assetItem.AssetObject_Message.getBodyPlainText();
        }
    }
}
