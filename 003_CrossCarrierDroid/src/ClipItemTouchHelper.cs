/*
 * Drives swipe gestures on billing rows of a RecyclerView: it moves only each row's foreground
 * view and stretches the row's left background to follow a rightward drag. It also records which
 * row was swiped and the window rectangles of that row and its two image views. SetAdapter,
 * SetRecyclerView and SetWidthInPixels should be called before any swipe, because OnSwiped,
 * GetSwipeDirs and OnChildDraw read the fields they fill. OnSwiped marks a row as swiped, and
 * GetSwipeDirs later has the adapter rebind that row once a different row is touched. OnChildDraw
 * keeps swipe_state in step with how far the row has travelled.
 */
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace CrossCarrier.Droid
{
    public class ClipItemTouchHelper : ItemTouchHelper.SimpleCallback
    {
        /// <summary>
        /// Set by OnSwiped and cleared by GetSwipeDirs once the previously swiped row has been sent
        /// back to the adapter.
        /// </summary>
        private bool flag_swiped = false;
        private bool add = false;
        BillingAdapter adapter;
        public int swipe_state { get; set; }
        public static readonly int SWIPE_STATE_MID = 0;  // not active or reset to start state 
        public static readonly int SWIPE_STATE_LEFT = 1;
        public static readonly int SWIPE_STATE_RIGHT = 2;

        public Rect clickRegionRect { get; set; }
        public Rect rightImageRegionRect { get; set; }
        private Rect leftImageRegionRect { get; set; }
        /// <summary>
        /// Adapter position of the last swiped row. While it is -1, GetSwipeDirs has no row to
        /// restore.
        /// </summary>
        public int edit_position { get; set; } = -1;
        Paint p = new Paint();
        RecyclerView recyclerView;
        /// <summary>
        /// Drag distance in pixels at which OnChildDraw counts a swipe as complete, in either
        /// direction.
        /// </summary>
        int widthInPixels;
        Handler handler = new Handler();


        public ClipItemTouchHelper(int dragDirs, int swipeDirs) : base(dragDirs, swipeDirs)
        {
        }

        public void SetAdapter(BillingAdapter adapter)
        {
            this.adapter = adapter;
        }

        public void SetRecyclerView(RecyclerView recyclerView)
        {
            this.recyclerView = recyclerView;
        }

        public void SetWidthInPixels(int width)
        {
            widthInPixels = width;
        }

        private void adx()
        {
            adapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Returning false means dragging never reorders rows.
        /// </summary>
        public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
        {
            return false;
        }

        public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
        {
            flag_swiped = true;
            edit_position = viewHolder.AdapterPosition;
            Log.Debug("Touch Helper ", flag_swiped.ToString() + " position " + edit_position);
            var myViewHolder = ((BillingAdapter.BillingViewHolder)viewHolder);
            var itemView = myViewHolder.ItemView;
            var imageView = myViewHolder.iv_add;
            var delete = myViewHolder.iv_delete;
            // The item's bounds are relative to the RecyclerView, so the list's vertical position
            // in the window is added to give window coordinates. No horizontal offset is added.
            int[] recycLocation = new int[2];
            recyclerView.GetLocationInWindow(recycLocation);
            Log.Debug("Touch Helper ", "Left " + itemView.Left + " Top " + itemView.Top + " recyclerView " + recycLocation[1]);
            clickRegionRect = new Rect(itemView.Left, itemView.Top + recycLocation[1], itemView.Right, itemView.Bottom + recycLocation[1]);
            // The add and delete image bounds are shifted by the item rectangle's origin, so all
            // three rectangles share the same coordinate space.
            leftImageRegionRect = new Rect(imageView.Left + clickRegionRect.Left, imageView.Top + clickRegionRect.Top, imageView.Right + clickRegionRect.Left, imageView.Bottom + clickRegionRect.Top);
            rightImageRegionRect = new Rect(delete.Left + clickRegionRect.Left, delete.Top + clickRegionRect.Top, delete.Right + clickRegionRect.Left, delete.Bottom + clickRegionRect.Top);
        }

        public override void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState)
        {
            base.OnSelectedChanged(viewHolder, actionState);
            // A null holder arrives when the selection ends, so there is then no foreground to
            // prepare.
            if (viewHolder != null)
            {
                View foregroundView = ((BillingAdapter.BillingViewHolder)viewHolder).clipForeground;
                ItemTouchHelper.Callback.DefaultUIUtil.OnSelected(foregroundView);
            }
        }

        public override void OnChildDraw(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
        {
            View foregroundView = ((BillingAdapter.BillingViewHolder)viewHolder).clipForeground;
            // Only the foreground view is translated, so the background views stay fixed
            // underneath. The base drawing is not called.
            ItemTouchHelper.Callback.DefaultUIUtil.OnDraw(c, recyclerView, foregroundView, dX, dY, actionState, isCurrentlyActive);

            drawBackground(viewHolder, dX, actionState);

            // With widthInPixels 200, a dX of 250 sets SWIPE_STATE_LEFT and -250 sets
            // SWIPE_STATE_RIGHT. A dX of 0 resets the state to SWIPE_STATE_MID, and 100 leaves the
            // previous state unchanged.
            if (dX >= widthInPixels)
            {
                if (swipe_state != SWIPE_STATE_LEFT)
                {
                    swipe_state = SWIPE_STATE_LEFT;
                }
            }
            else if (dX <= -widthInPixels)
            {
                if (swipe_state != SWIPE_STATE_RIGHT)
                {
                    swipe_state = SWIPE_STATE_RIGHT;
                }
            }
            else if (dX == 0)
            {
                if (swipe_state != SWIPE_STATE_MID)
                {
                    swipe_state = SWIPE_STATE_MID;
                }
            }
        }

        public override void OnChildDrawOver(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
        {
            View foregroundView = ((BillingAdapter.BillingViewHolder)viewHolder).clipForeground;
            ItemTouchHelper.Callback.DefaultUIUtil.OnDraw(c, recyclerView, foregroundView, dX, dY, actionState, isCurrentlyActive);
            drawBackground(viewHolder, dX, actionState);
        }

        public override void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            base.ClearView(recyclerView, viewHolder);
            var background = ((BillingAdapter.BillingViewHolder)viewHolder).leftBackground;
            View foregroundView = ((BillingAdapter.BillingViewHolder)viewHolder).clipForeground;
            // Collapses the left background, undoing the width drawBackground gave it during the
            // swipe.
            background.Right = 0;
            ItemTouchHelper.Callback.DefaultUIUtil.ClearView(foregroundView);
        }

        private void drawBackground(RecyclerView.ViewHolder viewHolder, float dX, int actionState)
        {
            var background = ((BillingAdapter.BillingViewHolder)viewHolder).leftBackground;
            // Outside a swipe the width is left untouched. During a swipe a leftward drag
            // (negative dX) clamps it to 0, so the background grows only to the right.
            if (actionState == ItemTouchHelper.ActionStateSwipe)
            {
                background.Right = (int)System.Math.Max(dX, 0);
            }
        }

        public override int GetSwipeDirs(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            int position = viewHolder.AdapterPosition;

            // If row 3 was swiped and row 5 is then touched, row 3 is notified so the adapter
            // rebinds it. The swipe flag is cleared and edit_position moves to 5.
            if ((position != edit_position) && (edit_position != -1) && flag_swiped)
            {
                adapter.NotifyItemChanged(edit_position);
                flag_swiped = false;
                edit_position = position;
            }
            return base.GetSwipeDirs(recyclerView, viewHolder);
        }

    }
}
