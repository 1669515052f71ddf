/*
 * Shows chat messages while a chat session connects and lets the user cancel. On view creation the
 * fragment registers itself with the hosting InitChatScreenActivity as the connecting-chat
 * listener, and that activity then delivers each incoming message through receiveChatMessage,
 * which appends it to a list shown in a RecyclerView. The cancel button disconnects, clears the
 * message handler and finishes the activity, in that order.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Hardware.Fingerprints;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Services;
using Newtonsoft.Json;


namespace CrossCarrier.Droid.ContactUs
{
    public class ShowConnectingChatFragment : Android.Support.V4.App.Fragment, ReceiveMessages
    {
     

        public static ShowConnectingChatFragment NewInstance() => new ShowConnectingChatFragment() { };
        private RecyclerView chatRecyclerView;
        private CrossCarrier.Droid.Adapters.ConnectingChatAdapter adapter;
        private Android.Support.V7.Widget.LinearLayoutManager layoutManager;
        private Button cancelButton;
        public List<ChatAppMsgDTO> chatTextMessageList = new List<ChatAppMsgDTO>();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var v = inflater.Inflate(Resource.Layout.fragment_show_connecting_chat, container, false);
            chatRecyclerView = v.FindViewById<RecyclerView>(Resource.Id.chatRecyclerView);
            cancelButton = v.FindViewById<Button>(Resource.Id.show_connecting_chat_cancel_button);
            // The hosting activity must be an InitChatScreenActivity, since both this handler and
            // the listener registration below cast Activity to it.
            cancelButton.Click += (a, b) => {
                ((InitChatScreenActivity)Activity).Disconnect();
                ((InitChatScreenActivity)Activity).ClearMessageHandler();
                ((InitChatScreenActivity)Activity).Finish();
            };
            ((InitChatScreenActivity)this.Activity).setConnectingChatListener(this);
            return v;
        }

        public void receiveChatMessage(ChatAppMsgDTO msgDto)
        {

            // Messages with empty content are dropped, so they never reach the list or the view.
            if (!msgDto.getMsgContent().Equals(""))
            {
                chatTextMessageList.Add(msgDto);
                adapter = new Adapters.ConnectingChatAdapter((InitChatScreenActivity)Activity, chatTextMessageList);
                layoutManager = new Android.Support.V7.Widget.LinearLayoutManager((InitChatScreenActivity)Activity);
                chatRecyclerView.HasFixedSize = true;
                chatRecyclerView.SetLayoutManager(layoutManager);

                // The first message attaches the adapter; each later one only signals an insert at
                // the last index and scrolls there, so a third message notifies and scrolls to
                // position 2.
                if (chatTextMessageList.Count == 1)
                {
                    chatRecyclerView.SetAdapter(adapter);
                }
                else
                {
                    adapter.NotifyItemInserted((chatTextMessageList.Count - 1));
                    chatRecyclerView.ScrollToPosition((chatTextMessageList.Count - 1));
                }


            }

        }

        /// <summary>
        /// The typing and review status callbacks belong to the listener interface but do nothing
        /// here.
        /// </summary>
        public void updateTypingStatus(string txtStatus, String chatHour)
        {

        }
        public void updateReviewChatStatus()
        {

        }

        

    }

    

  

}
