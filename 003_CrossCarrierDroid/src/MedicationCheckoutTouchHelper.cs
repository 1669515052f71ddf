/*
 * Swipe callback for the checkout list. It refuses moves and draws each row by sliding only its
 * clipForeground view while stretching leftBackground to the rightward drag distance. It tracks
 * swipe_state, which becomes SWIPE_STATE_LEFT or SWIPE_STATE_RIGHT once a drag passes
 * widthInPixels, and SWIPE_STATE_MID when the drag returns to zero. OnSwiped records the swiped
 * row's position plus window rectangles for the row and its two action views, which
 * CustomTouchHelper reads to find taps on the delete area. SetAdapter, SetRecyclerView and
 * SetWidthInPixels must be called before swiping, because OnSwiped, GetSwipeDirs and OnChildDraw
 * use those values.
 */
using System;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Util;
using Android.OS;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    public class MedicationCheckoutTouchHelper : ItemTouchHelper.SimpleCallback
    {
        private bool flag_swiped;
        private bool add;

        private CheckoutMedicationsAdapter adapter;
        /// <summary>
        /// Holds one of the three SWIPE_STATE values and is read by CustomTouchHelper.
        /// </summary>
        public int swipe_state { get; set; }
        private RecyclerView recyclerView;
        /// <summary>
        /// Window-coordinate rectangles set by OnSwiped; they are null until the first swipe.
        /// </summary>
        public Rect clickRegionRect { get; set; }
        public Rect rightImageRegionRect { get; set; }
        private int widthInPixels;
        private Rect leftImageRegionRect { get; set; }

        public static readonly int SWIPE_STATE_MID = 0;
        public static readonly int SWIPE_STATE_LEFT = 1;
        public static readonly int SWIPE_STATE_RIGHT = 2;
        /// <summary>
        /// -1 means no row has been swiped yet, and GetSwipeDirs then has nothing to reset.
        /// </summary>
        public int edit_position { get; set; } = -1;
        private Paint p = new Paint();
        Handler handler = new Handler();
        public MedicationCheckoutTouchHelper(int dragDirs, int swipeDirs) : base(dragDirs, swipeDirs)
        {
        }

        public void SetAdapter(CheckoutMedicationsAdapter adapter)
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

        public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
        {
            // Drag-to-reorder is never accepted.
            return false;
        }

        public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
        {
            flag_swiped = true;
            edit_position = viewHolder.AdapterPosition;
            Log.Debug("Touch Helper ", flag_swiped + " position " + edit_position);

            var holder = (CheckoutMedicationsAdapter.CheckoutMedicationsViewHolder)viewHolder;

            View itemView = holder.ItemView;
            ImageView addImage = holder.iv_add;
            TextView deleteText = holder.iv_delete;

            int[] location = new int[2];
            // Only the vertical offset location[1] is added below; horizontal values are used as
            // the row reports them.
            recyclerView.GetLocationInWindow(location);

            Log.Debug("Touch Helper ", "Left " + itemView.Left + " Top " + itemView.Top + " recyclerView " + location[1].ToString());


            // The row's Top and Bottom are relative to the list, so they are shifted down by the
            // list's window offset. Example: a row from Top 120 to Bottom 240 in a list starting
            // 300 px down gives a click region from y 420 to 540.
            clickRegionRect = new Rect(itemView.Left, itemView.Top + location[1], itemView.Right, itemView.Bottom + location[1]);
            leftImageRegionRect = new Rect(addImage.Left + clickRegionRect.Left,
                                            addImage.Top + clickRegionRect.Top,
                                            addImage.Right + clickRegionRect.Left,
                                            addImage.Bottom + clickRegionRect.Top);

            // The delete view's bounds are added to the region's left and top. With the row's Left
            // at 0 and the delete view at Left 10, Right 90, Top 20, Bottom 60, the rectangle
            // covers x 10 to 90 and y 440 to 480.
            rightImageRegionRect = new Rect(deleteText.Left + clickRegionRect.Left,
                                            deleteText.Top + clickRegionRect.Top,
                                            deleteText.Right + clickRegionRect.Left,
                                            deleteText.Bottom + clickRegionRect.Top);
        }

        public override void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState)
        {
            base.OnSelectedChanged(viewHolder, actionState);

            if (viewHolder != null)
            {
                // Only the foreground goes to the default UI helpers, so the backgrounds stay put
                // while the foreground moves.
                View itemView = ((CheckoutMedicationsAdapter.CheckoutMedicationsViewHolder)viewHolder).clipForeground;
                DefaultUIUtil.OnSelected(itemView);
            }
        }

        public override void OnChildDraw(Canvas c, RecyclerView recyclerView,
                RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
        {
            View cancelableView = ((CheckoutMedicationsAdapter.CheckoutMedicationsViewHolder)viewHolder).clipForeground;
            DefaultUIUtil.OnDraw(c, recyclerView, cancelableView, dX, dY, actionState, isCurrentlyActive);
            drawBackground(viewHolder, dX, actionState);
            // dX is positive for a rightward drag and negative for a leftward one. The state
            // changes only when the drag crosses widthInPixels either way or returns to exactly 0;
            // in between, the previous state is kept. With widthInPixels 200, dX 250 gives
            // SWIPE_STATE_LEFT, -250 gives SWIPE_STATE_RIGHT, and -100 leaves the state unchanged.
            if (dX >= widthInPixels)
            {
                if (swipe_state != SWIPE_STATE_LEFT)
                {
                    swipe_state = SWIPE_STATE_LEFT;
                    return;
                }
            }
            else if (dX <= -widthInPixels)
            {
                if (swipe_state != SWIPE_STATE_RIGHT)
                {
                    swipe_state = SWIPE_STATE_RIGHT;
                    return;
                }
            }
            else if (dX == 0 && swipe_state != SWIPE_STATE_MID)
            {
                swipe_state = SWIPE_STATE_MID;
            }
        }

        public override void OnChildDrawOver(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder,
                float dX, float dY, int actionState, bool isCurrentlyActive)
        {
            View cancelableView = ((CheckoutMedicationsAdapter.CheckoutMedicationsViewHolder)viewHolder).clipForeground;
            // Repeats OnChildDraw's foreground drawing and background stretch in the draw-over
            // pass.
            DefaultUIUtil.OnDraw(c, recyclerView, cancelableView, dX, dY, actionState, isCurrentlyActive);
            drawBackground(viewHolder, dX, actionState);

        }

        public override void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            base.ClearView(recyclerView, viewHolder);
            var leftLayout = ((CheckoutMedicationsAdapter.CheckoutMedicationsViewHolder)viewHolder).leftBackground;
            View cancelableView = ((CheckoutMedicationsAdapter.CheckoutMedicationsViewHolder)viewHolder).clipForeground;
            // Collapses the left background to zero width when the row's interaction ends, undoing
            // the stretch from drawBackground.
            leftLayout.Right = 0;

            DefaultUIUtil.ClearView(cancelableView);
        }

        private void drawBackground(RecyclerView.ViewHolder viewHolder, float dX, int actionState)
        {
            View cancelableView = ((CheckoutMedicationsAdapter.CheckoutMedicationsViewHolder)viewHolder).leftBackground;
            // Only swipes resize the background; drag and idle passes leave it unchanged.
            if (actionState != ItemTouchHelper.ActionStateSwipe)
                return;
            // A negative dX clamps to 0, so a leftward swipe leaves leftBackground collapsed. A
            // rightward drag of 150.7 sets Right to 150.
            cancelableView.Right = (int)Math.Max(dX, 0);
        }

        public override int GetSwipeDirs(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            int pos = viewHolder.AdapterPosition;
            // When a different row is queried after one has been swiped, the old row is passed to
            // NotifyItemChanged so the adapter rebinds it. edit_position then moves to the new
            // row.
            if (pos != edit_position && edit_position != -1 && flag_swiped)
            {
                adapter.NotifyItemChanged(edit_position);
                flag_swiped = false;
                edit_position = pos;
            }
            return base.GetSwipeDirs(recyclerView, viewHolder);
        }

        void aes()
        {
            adapter.NotifyDataSetChanged();
        }
    }
}
