using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Widget;
using CrossCarrier.Model;
using XamarinItemTouchHelper;

namespace CrossCarrier.Droid.Activities
{
    // The dashboard's cards in their order (DataHolder.dashboardCardsList); dragging a card's handle moves it, and
    // CustomizeDashboardAdapter keeps the new order for the dashboard.
    [Activity(Label = "Customize Dashboard")]
    public class CustomizeDashboardActivity : BaseActivityActionBarActivity, IOnStartDragListener
    {
        ItemTouchHelper touchHelper;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var cards = DataHolder.DataHolder.Instance.dashboardCardsList ?? new List<DashBoardCardOrder>();
            var adapter = new CustomizeDashboardAdapter(this, cards, this);
            var list = new RecyclerView(this);
            list.SetLayoutManager(new LinearLayoutManager(this));
            list.SetAdapter(adapter);
            touchHelper = new ItemTouchHelper(new DragCallback(adapter));
            touchHelper.AttachToRecyclerView(list);
            FindViewById<FrameLayout>(Resource.Id.content_frame).AddView(list);
        }

        public void OnStartDrag(RecyclerView.ViewHolder viewHolder)
        {
            touchHelper.StartDrag(viewHolder);
        }

        class DragCallback : ItemTouchHelper.SimpleCallback
        {
            readonly IItemTouchHelperAdapter adapter;

            public DragCallback(IItemTouchHelperAdapter adapter) : base(ItemTouchHelper.Up | ItemTouchHelper.Down, 0)
            {
                this.adapter = adapter;
            }

            public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
            {
                return adapter.OnItemMove(viewHolder.AdapterPosition, target.AdapterPosition);
            }

            public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
            {
            }
        }
    }
}
