using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using FayeClient;

namespace CrossCarrier.Droid.ContactUs
{
    // Live chat, first step (ContactFragment's "chat with us"): the member picks the topic of the chat among the
    // plan's chat topics ("chat_topics", with the chat hours "chat_hours"); the chat itself runs in InitChatScreenActivity.
    // The pause/stop chat dialogs close this screen through ClickToChatActivity.activity.
    [Activity(Label = "Live Chat")]
    public class ClickToChatActivity : BaseActivityActionBarActivity
    {
        public static ClickToChatActivity activity;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = this;
            SetToolbarTitleAndContentDescription(ChatConstants.DisplayText.liveChat);

            LayoutInflater.Inflate(Resource.Layout.activity_click_to_chat, FindViewById<FrameLayout>(Resource.Id.content_frame), true);
            var hoursTextView = FindViewById<TextView>(Resource.Id.chat_hours_text);
            hoursTextView.Text = ChatConstants.DisplayText.chatHours + ": " + Intent.GetStringExtra("chat_hours");

            IList<string> topics = Intent.GetStringArrayListExtra("chat_topics") ?? new List<string>();
            var topicsListView = FindViewById<ListView>(Resource.Id.chat_topics_list);
            topicsListView.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, new List<string>(topics));
            topicsListView.ItemClick += (sender, e) =>
            {
                var intent = new Intent(this, typeof(InitChatScreenActivity));
                intent.PutExtra("chat_topic", topics[e.Position]);
                StartActivity(intent);
            };
        }

        protected override void OnDestroy()
        {
            if (activity == this)
            {
                activity = null;
            }
            base.OnDestroy();
        }
    }
}
