/*
 * Shows a dialog with two card buttons over a transparent window that cannot be cancelled. Pause
 * dismisses the dialog and calls Disconnect and ClearMessageHandler on the host
 * InitChatScreenActivity. It then finishes that activity, and ClickToChatActivity.activity when it
 * is set. Back only dismisses. The static frag is set by NewInstance and again in OnCreate, and
 * both handlers act through it.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using CrossCarrier.Droid.ContactUs;
using static Android.Support.V7.Widget.SearchView;

namespace CrossCarrier.Droid
{
    public class PauseChatDialogFragment : DialogFragment
    {
        CardView txtVw1;
        CardView txtVw2;
        public PauseChatDialogFragment()
        {
        }
		public static PauseChatDialogFragment frag;
		public static PauseChatDialogFragment NewInstance() 
        {
            frag = new PauseChatDialogFragment();
            return frag;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Points frag at the instance Android is creating, including one recreated by the
            // system, so the handlers dismiss the live dialog.
            frag = this;
        }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.alert_dialog_wait_chat, container, false);

            txtVw1 = view.FindViewById<CardView>(Resource.Id.pauseChat);
			txtVw2 = view.FindViewById<CardView>(Resource.Id.backToChat);
			txtVw1.Click += (sender, e) =>
			{
				PauseChatCardView_Click(sender, e);
			};
			txtVw2.Click += (sender, e) =>
			{
				BackToChatCardView_Click(sender, e);
			};
			Dialog.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);

			// Back key and outside taps are ignored, so only the two cards close the dialog.
			Dialog.SetCancelable(false);
			Dialog.SetCanceledOnTouchOutside(false);
			return view;
		}

		public void PauseChatCardView_Click(object sender, EventArgs e)
		{
			// The host activity must be InitChatScreenActivity, or the casts below throw. Nothing
			// happens unless the dialog is visible.
			if (frag != null && frag.IsVisible)
			{
				frag.Dismiss();
				((InitChatScreenActivity)Activity).Disconnect();
				((InitChatScreenActivity)Activity).ClearMessageHandler();
				((InitChatScreenActivity)Activity).Finish();
				if(ClickToChatActivity.activity != null)
				{
					ClickToChatActivity.activity.Finish();
				}
			}
        }
		public void BackToChatCardView_Click(object sender, EventArgs e)
		{
            // Does nothing when frag is null or not visible.
            if (frag != null)
            {
                if (frag.IsVisible)
                {
					frag.Dismiss();
                }
            }
		}
    }
}
