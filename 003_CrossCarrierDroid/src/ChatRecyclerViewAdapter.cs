/*
 * Supplies chat messages to a RecyclerView. For each message it picks the user or agent row layout
 * and fills the row with the message text and its preformatted time. The list is held by
 * reference, so messages the caller appends appear once the caller notifies the adapter.
 * GetItemViewType turns a message type into a view type number and OnCreateViewHolder turns that
 * number back into a layout, so the two must stay in step.
 */
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;


namespace CrossCarrier.Droid
{
	public class ChatRecyclerViewAdapter : RecyclerView.Adapter
	{
		/// <summary>
		/// The caller's own list object, so appends made by the chat fragment are seen here.
		/// </summary>
		private List<ChatAppMsgDTO> chatTopicsList;
		private Activity activity;

		/// <summary>
		/// Numbers returned by GetItemViewType and matched again in OnCreateViewHolder.
		/// </summary>
		private static readonly int VIEW_TYPE_MESSAGE_USER = 1;
		private static readonly int VIEW_TYPE_MESSAGE_AGENT = 2;

        /// <summary>
        /// ClickToChatViewHolder defines a ViewHolder item within the Clicktochat topics list
        /// </summary>
        public class ClickToChatViewHolder : RecyclerView.ViewHolder
		{
			public View _itemView;
			public TextView chatTopicTextView { get; private set; }

			public TextView messageTimeTextView { get; private set; }

			public ClickToChatViewHolder(View itemView) : base(itemView)
			{
                this._itemView = itemView;
				this.chatTopicTextView = itemView.FindViewById<TextView>(Resource.Id.chatTextView);
				this.messageTimeTextView = itemView.FindViewById<TextView>(Resource.Id.messageTimeTextView);
			}

			/// <summary>
			/// Highlights the row in light gray, and OnItemClear restores white.
			/// </summary>
			public void OnItemSelected()
			{
				_itemView.SetBackgroundColor(Color.LightGray);
			}

			public void OnItemClear()
			{
				_itemView.SetBackgroundColor(Color.White);
			}

		}

		public ChatRecyclerViewAdapter(Activity activity, List<ChatAppMsgDTO> chatTopicsList)
		{
			this.activity = activity;
			this.chatTopicsList = chatTopicsList;
		}

		public override int ItemCount
		{
			get
			{
				return chatTopicsList.Count;
			}
		}

		/// <summary>
		/// USER gives 1 and AGENT gives 2. TYPING, or any other value, gives -1, which
		/// OnCreateViewHolder matches to no layout.
		/// </summary>
		public override int GetItemViewType(int position)
		{
			ChatAppMsgDTO message = chatTopicsList[position];
			if (message.getType() == ChatAppMsgDTO.MessageTypes.USER) {
                return VIEW_TYPE_MESSAGE_USER;
            } else if (message.getType() == ChatAppMsgDTO.MessageTypes.AGENT) {
				return VIEW_TYPE_MESSAGE_AGENT;
            }
			return -1;
        }

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			// The cast holds because OnCreateViewHolder only ever returns ClickToChatViewHolder.
			ClickToChatViewHolder vh = (ClickToChatViewHolder)holder;

			ChatAppMsgDTO topic = chatTopicsList[position];
			vh.chatTopicTextView.Text = topic.getMsgContent ();
			// The time string is shown exactly as it was formatted when the message was created.
			vh.messageTimeTextView.Text = topic.getMsgTimeStamp();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			View itemView = null;

			if (viewType == VIEW_TYPE_MESSAGE_USER) {
				itemView = LayoutInflater.From (parent.Context).Inflate (Resource.Layout.user_chat_message, parent, false);
			} else if (viewType == VIEW_TYPE_MESSAGE_AGENT) {
				itemView = LayoutInflater.From (parent.Context).Inflate (Resource.Layout.agent_chat_message, parent, false);
			} 

			return new ClickToChatViewHolder (itemView);
		}
	}
}
