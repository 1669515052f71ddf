/*
 * Shows a chat conversation as a list and sends what the user types through the hosting activity.
 * OnCreateView binds the views and registers the fragment with the activity, so incoming messages
 * arrive through receiveChatMessage. It also casts the activity to SendMessage for outgoing text
 * and typing notices. Sent and received messages both pass through updateMessageSectionView, which
 * appends to txtMessageViewList and refreshes the list. The isUserTypingActive flag makes
 * TextChanged send one start-typing notice per draft, and sending a message resets it. The host
 * must be an InitChatScreenActivity that also implements SendMessage, or the casts throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Support.Design.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using Com.Adobe.Mobile;
using CrossCarrier.Droid.ContactUs;
using Com.Synevan.Healthsafeid.Utilities;
using Microsoft.AppCenter.Analytics;


namespace CrossCarrier.Droid
{
	public class ChatFragment : Android.Support.V4.App.Fragment, ReceiveMessages
    {
		/// <summary>
		/// Taken from the host activity in OnCreateView and used for outgoing text and typing
		/// notices.
		/// </summary>
		SendMessage listenerSendMessage;

        RecyclerView recyclerView;
        Button sendButton;
        TextInputEditText messageEditText;
        /// <summary>
        /// Every adapter this fragment creates shares this list, and new messages are always
        /// appended at the end.
        /// </summary>
        private List<ChatAppMsgDTO> txtMessageViewList = new List<ChatAppMsgDTO>();
        ChatRecyclerViewAdapter adapter;
        LinearLayoutManager layoutManager;

		LinearLayout  bottom_layout;

        Button cancelButton;
		TextView messageTextView;

		/// <summary>
		/// True once a start-typing notice has gone out for the current draft. A send clears it, so
		/// the next keystroke sends a new notice.
		/// </summary>
		private bool isUserTypingActive = false;


        public static ChatFragment NewInstance()
        {
            return new ChatFragment { };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
			base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_msgsendandreceive, container, false);
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.chatRecyclerView);
            sendButton = (Button)view.FindViewById(Resource.Id.send_msg_button);
            messageEditText = (TextInputEditText)view.FindViewById(Resource.Id.message_edit_text);
			messageTextView = (TextView)view.FindViewById(Resource.Id.messageTextView);
			bottom_layout= view.FindViewById<LinearLayout>(Resource.Id.bottom_layout);
			cancelButton = view.FindViewById<Button>(Resource.Id.buttonCancel);
			// Cancel closes the whole chat activity, not just this fragment.
			cancelButton.Click += (sender, e) => {
				((InitChatScreenActivity)this.Activity).Finish ();
			};

            messageEditText.TextChanged += TextChanged;

			// Implement the send message button binding.
			sendButton.Click += (sender, e) => SendMessageButton_click(sender, e);

            // Adobe Analytics
			Com.Adobe.Mobile.Analytics.TrackAction("contact us call me later complete", AdobeAnalyticsHelper.CreateActionAnalyticsWithCompleteEvent(true, "health4me:contact us:call me later", "dordedex:health4me:contact us", true, "schedule a call back"));

            //Set the listener of ReceiveMessage
            ((InitChatScreenActivity)this.Activity).setListener(this);

            //Cast the activity to the SendMessage listener interface
            listenerSendMessage = (SendMessage)this.Activity;

			// The status line starts visible with this text until updateTypingStatus changes it.
			messageTextView.Text = "Agent Joined";
			messageTextView.Visibility = ViewStates.Visible;

			return view;
        }

       public void SendMessageButton_click(Object sender, EventArgs e) 
        {
            // Empty or whitespace-only text is not sent.
            if (this.messageEditText.Text.Trim().Length > 0 && !this.messageEditText.Text.Trim().Equals(""))
            {
                // DateTime.Now is local time. In an English culture the format gives text such as
                // "Mar 05, 3:07 PM".
                DateTime utcNow = DateTime.Now;
				// The list shows the trimmed text, while sendMessage below receives the untrimmed
				// text.
				ChatAppMsgDTO chatAppMsgDTO = new ChatAppMsgDTO(ChatAppMsgDTO.MessageTypes.USER, messageEditText.Text.Trim(), String.Format("{0:MMM dd, h:mm tt}", utcNow));

				//Implement sendMessage, this method will call the sendMessage service to send the message to the other user
				listenerSendMessage.sendMessage(messageEditText.Text.ToString());
				
               // The input box is cleared here because the message type is USER.
               updateMessageSectionView(chatAppMsgDTO);
				
				// Lets the next typed character trigger a fresh start-typing notice.
				isUserTypingActive = false;
            }
        }

        /// <summary>
        /// Appends the message and refreshes the list. Any exception inside is caught and dropped,
        /// so a failed update leaves the screen unchanged.
        /// </summary>
        public void updateMessageSectionView(ChatAppMsgDTO msgDto) {
            try {
                txtMessageViewList.Add(msgDto);

                // Each call builds a new adapter and layout manager, all over the same
                // txtMessageViewList.
                adapter = new ChatRecyclerViewAdapter((InitChatScreenActivity)this.Activity, txtMessageViewList);
                layoutManager = new LinearLayoutManager((InitChatScreenActivity)this.Activity);

                recyclerView.HasFixedSize = true;
                recyclerView.SetLayoutManager(layoutManager);

                // The first message attaches the adapter, and later ones only notify and scroll.
                // Example: after the third message Count is 3, so position 2 is reported inserted
                // and scrolled to.
                if (txtMessageViewList.Count == 1)
                {
                    recyclerView.SetAdapter(adapter);
                }
                else
                {
                    adapter.NotifyItemInserted(txtMessageViewList.Count - 1);
                    this.recyclerView.ScrollToPosition(txtMessageViewList.Count - 1);
                }

                // Received agent messages leave the user's draft untouched.
                if (msgDto.getType() == ChatAppMsgDTO.MessageTypes.USER)
                    this.messageEditText.Text = "";

                // Runs for received messages as well as sent ones.
                AndroidCommonUtils.HideKeyboard(this.Activity);
            } catch (System.Exception e) {
            }
        }

        /// <summary>
        /// The host activity calls this for each incoming message.
        /// </summary>
        public void receiveChatMessage(ChatAppMsgDTO msgDto) 
		{
            updateMessageSectionView(msgDto);
        }

		public void updateTypingStatus(String txtStatus, String agentName) 
		{
			// txtStatus must match "TypingStarted" or "Agent Left" exactly; any other value hides
			// the status line. An empty agentName falls back to "Agent", giving "Agent is
			// typing...".
			if (txtStatus.Equals ("TypingStarted")) 
			{
				this.messageTextView.Text = (agentName.Length>0 ? agentName : "Agent") + " is typing...";
				this.messageTextView.Visibility = ViewStates.Visible;
			} 
			else if (txtStatus.Equals ("Agent Left")) 
			{
				this.messageTextView.Text = "Agent Left";
				this.messageTextView.Visibility = ViewStates.Visible;
			} 
			else 
			{
				this.messageTextView.Visibility = ViewStates.Gone;
			}
        }

        /// <summary>
        /// Hides the input area and shows the cancel button, so the conversation stays on screen
        /// with only a way to close it.
        /// </summary>
        public void updateReviewChatStatus()
        {
			this.bottom_layout.Visibility = ViewStates.Gone;
			this.cancelButton.Visibility = ViewStates.Visible;
		}

		private void TextChanged(object sender, Android.Text.TextChangedEventArgs e)
		{
			// Implement the user typing functionality.
			if (e.Text.Count() > 0 && !isUserTypingActive)
			{
				listenerSendMessage.startTyping();
				isUserTypingActive = true;
			}
        }

    }
}
