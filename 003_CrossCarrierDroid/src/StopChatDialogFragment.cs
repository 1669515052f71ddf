/*
 * Shows a three-label dialog with Stop and Back card buttons over a transparent window that cannot
 * be cancelled. Stop dismisses the dialog and calls Disconnect and ClearMessageHandler on the host
 * InitChatScreenActivity. It then finishes that activity, and ClickToChatActivity.activity when it
 * is set. Back only dismisses. Unlike the pause dialog, the handlers check this instance's own
 * state and not the static frag, which only NewInstance sets.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using CrossCarrier.Droid.ContactUs;
using static Android.Resource;

namespace CrossCarrier.Droid
{
    public class StopChatDialogFragment : DialogFragment
    {
		CardView txtVw1;
		CardView txtVw2;
		public StopChatDialogFragment()
		{
		}
		public static StopChatDialogFragment frag;
		public static StopChatDialogFragment NewInstance()
        {
            frag = new StopChatDialogFragment();
            return frag;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.alert_dialog_wait_chat_3Labels, container, false);

			txtVw1 = view.FindViewById<CardView>(Resource.Id.stopChat);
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

		/// <summary>
		/// Handles the stopChat card. The host activity must be InitChatScreenActivity, or the
		/// casts below throw.
		/// </summary>
		public void PauseChatCardView_Click(object sender, EventArgs e)
		{
			if (IsVisible)
			{
				Dismiss();
				((InitChatScreenActivity)Activity).Disconnect();
				((InitChatScreenActivity)Activity).ClearMessageHandler();
				((InitChatScreenActivity)Activity).Finish();
				if (ClickToChatActivity.activity != null)
				{
					ClickToChatActivity.activity.Finish();
				}
			}
		}
		public void BackToChatCardView_Click(object sender, EventArgs e)
		{
			// Checks IsAdded first, so a fragment not attached to an activity is left alone.
			if (IsAdded)
			{
				if (IsVisible)
				{
					Dismiss();
				}
			}
		}
	}
}
