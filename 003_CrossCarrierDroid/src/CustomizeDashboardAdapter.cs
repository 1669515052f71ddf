/*
 * Lists dashboard cards for drag reordering and saves each new order to the shared DataHolder and
 * to Android shared preferences. Rows are bound from customizeDashboardList. A move is applied to
 * DataHolder.dashboardCardsList and to the mItems copy. After each move,
 * processListForUpdatedOrder renumbers every card by position, marks the order as changed and
 * saves the whole list as JSON. A touch listener on each row's handle starts a drag through the
 * supplied IOnStartDragListener.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Util;


using CrossCarrier.Model;
using System.Collections.ObjectModel;
using System.Linq;
using XamarinItemTouchHelper;
using Object = Java.Lang.Object;
using Android.App;
using CrossCarrier.DataHolder;
using Newtonsoft.Json;

namespace CrossCarrier.Droid
{    
    public class CustomizeDashboardAdapter : RecyclerView.Adapter, IItemTouchHelperAdapter
    {
		private List<CrossCarrier.Model.DashBoardCardOrder> customizeDashboardList;
        private Activities.CustomizeDashboardActivity activity;

        private IOnStartDragListener mDragStartListener;

        /// <summary>
        /// Copy of the card references taken in the constructor. OnItemMove and OnItemDismiss
        /// change it, and ItemCount does not read it.
        /// </summary>
        private ObservableCollection<DashBoardCardOrder> mItems = new ObservableCollection<DashBoardCardOrder>();

        public class CustomizeDashboardViewHolder : RecyclerView.ViewHolder, IItemTouchHelperViewHolder
        {
            public TextView dashboardcardtextview { get; private set; }
			public View _itemView;
            public ImageView handleView;

            public CustomizeDashboardViewHolder(View itemView) : base(itemView)
            {
				this._itemView = itemView;

                dashboardcardtextview = itemView.FindViewById<TextView>(Resource.Id.dashboard_tv);
                handleView = itemView.FindViewById<ImageView>(Resource.Id.CustomizeDashboard_img);
            }

            public void OnItemSelected()
            {
				_itemView.SetBackgroundColor(Android.Graphics.Color.LightGray);
            }

            public void OnItemClear()
            {
				_itemView.SetBackgroundColor(Android.Graphics.Color.White);
            }

        }

		public CustomizeDashboardAdapter(Activities.CustomizeDashboardActivity activity, List<CrossCarrier.Model.DashBoardCardOrder> customizeDashboardList, IOnStartDragListener dragStartListener)
        {
            this.activity = activity;
			this.customizeDashboardList = customizeDashboardList;
            mDragStartListener = dragStartListener;

            // Copies in order, so mItems starts with the same positions as customizeDashboardList.
            for (var i = 0; i < customizeDashboardList.Count; i++)
            {  
                mItems.Add(customizeDashboardList[i]);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new CustomizeDashboardViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.customize_dashboard_list, parent, false));
        }


		public override int ItemCount
		{
			get
			{
				return customizeDashboardList.Count;
			}
		}

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var customizeDashboardViewHolder = (CustomizeDashboardViewHolder)holder;
			customizeDashboardViewHolder.dashboardcardtextview.Text = customizeDashboardList[position].cardName;

            // Each bind sets a new touch listener, replacing the one left on a recycled handle.
            customizeDashboardViewHolder.handleView.SetOnTouchListener(new TouchListenerHelper(customizeDashboardViewHolder, mDragStartListener));
            // Screen readers hear the card name, then " button ", then the localized drag hint.
            customizeDashboardViewHolder.handleView.ContentDescription = customizeDashboardList[position].cardName + " button " + activity.GetString(Resource.String.accessibility_double_tap_to_start_drag);
        }

        /// <summary>
        /// Removes the entry from mItems only. customizeDashboardList, and so ItemCount, stay the
        /// same.
        /// </summary>
        public void OnItemDismiss(int position)
        {
            mItems.Remove(mItems.ElementAt(position));
            NotifyItemRemoved(position);
        }

        public bool OnItemMove(int fromPosition, int toPosition)
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            // Read before the list changes, so this is the card at its old position.
            var movedCard = holder.dashboardCardsList[fromPosition];

            int from = fromPosition;
            int to = toPosition;
            // Inserting before removing shifts indexes. Moving up, the insert pushes the original
            // one place right, so from grows by one. Moving down, the card is inserted one place
            // further on, so removing the original leaves it at toPosition. Example with
            // A,B,C,D,E: moving 1 to 3 inserts B at 4, giving A,B,C,D,B,E, then removes index 1,
            // leaving A,C,D,B,E. Moving 3 to 1 inserts D at 1, then removes index 4, giving
            // A,D,B,C,E.
            if (toPosition < fromPosition)
            {
                from += 1;
            }
            else
            {
                to += 1;
            }

            holder.dashboardCardsList.Insert(to, movedCard);
            holder.dashboardCardsList.RemoveAt(from);

            // ObservableCollection.Move takes the final index directly, so no adjustment is
            // needed.
            mItems.Move(fromPosition, toPosition);
            NotifyItemMoved(fromPosition, toPosition);
            // Every single move saves the order at once, not only when the drag ends.
            processListForUpdatedOrder();
            return true;
        }

        /// <summary>
        /// Numbers the cards from zero by list position; the card at index 2 gets cardUpdatedOrder
        /// 2.
        /// </summary>
        public void processListForUpdatedOrder() 
        {
            var dataholder =  DataHolder.DataHolder.Instance;

            // Process the updated order changed list 

            for (int i = 0; i < dataholder.dashboardCardsList.Count; i++)
            {
                dataholder.dashboardCardsList[i].cardUpdatedOrder = i;
            }

         

            // Marks the shared order as changed.
            dataholder.IsDashboardCardsOrderChanged = true;

            String inputStr = JsonConvert.SerializeObject(DataHolder.DataHolder.Instance.dashboardCardsList);

            // Clear removes any other keys in this preferences file before the single card_order
            // entry is written. Commit writes synchronously.
            ISharedPreferencesEditor prefsEditor = Android.App.Application.Context.GetSharedPreferences("CARDS_OREDR_PREFERENCES", FileCreationMode.Private).Edit();
            prefsEditor.Clear();
            prefsEditor.PutString("card_order", inputStr);
            prefsEditor.Commit();
        }


    }

}
