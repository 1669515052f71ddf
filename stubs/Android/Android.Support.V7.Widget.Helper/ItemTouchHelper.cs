// Stand-in for Android.Support.V7.Widget.Helper.ItemTouchHelper and its Callback/SimpleCallback: the host swipes an item
// of the attached RecyclerView (HostSwipe), which runs the callback's select / draw / swiped / clear steps, or drags one
// to another place (HostDrag): select, a move past each item between, clear.
using System;
using Android.Graphics;
using Android.Runtime;

namespace Android.Support.V7.Widget.Helper
{
    using View = Android.Views.View;

    public partial interface IItemTouchUIUtil : IJavaObject
    {
        void OnDraw(Canvas c, RecyclerView recyclerView, View view, float dX, float dY, int actionState, bool isCurrentlyActive);
        void OnDrawOver(Canvas c, RecyclerView recyclerView, View view, float dX, float dY, int actionState, bool isCurrentlyActive);
        void ClearView(View view);
        void OnSelected(View view);
    }

    public partial class ItemTouchHelper : RecyclerView.ItemDecoration
    {
        public const int Up = 1, Down = 2, Left = 4, Right = 8, Start = 16, End = 32;
        public const int ActionStateIdle = 0, ActionStateSwipe = 1, ActionStateDrag = 2;

        readonly Callback callback;
        RecyclerView recyclerView;

        public ItemTouchHelper(Callback callback) { this.callback = callback; }
        protected ItemTouchHelper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public void AttachToRecyclerView(RecyclerView recyclerView)
        {
            this.recyclerView?.RemoveItemDecoration(this);
            this.recyclerView = recyclerView;
            recyclerView?.AddItemDecoration(this);
        }
        // a drag the app starts: the host has no pointer to move it, so it only selects the item
        public void StartDrag(RecyclerView.ViewHolder viewHolder) { if (viewHolder != null) callback.OnSelectedChanged(viewHolder, ActionStateDrag); }

        // Stand-in only: the host swipes the item at a position by dX pixels (negative = to the left); a full swipe
        // (released past the item) calls OnSwiped. Returns false when the callback does not allow that direction.
        public bool HostSwipe(int position, int direction, float dX, bool release)
        {
            var holder = recyclerView?.FindViewHolderForAdapterPosition(position);
            if (holder == null || (callback.GetMovementFlags(recyclerView, holder) >> 8 & direction) == 0) return false;
            var canvas = new Canvas();
            callback.OnSelectedChanged(holder, ActionStateSwipe);
            callback.OnChildDraw(canvas, recyclerView, holder, dX, 0, ActionStateSwipe, true);
            callback.OnChildDrawOver(canvas, recyclerView, holder, dX, 0, ActionStateSwipe, true);
            if (release)
            {
                callback.OnSelectedChanged(null, ActionStateIdle);
                callback.OnSwiped(holder, direction);
                callback.ClearView(recyclerView, holder);
            }
            return true;
        }

        // Stand-in only: the host long-presses the item at a position and drags it to position `to`: as the item passes each
        // neighbour the callback's OnMove is asked to move it there (the drag stops where it says no), then the item is let go.
        // Returns false when the callback does not allow dragging that way.
        public bool HostDrag(int position, int to)
        {
            var holder = recyclerView?.FindViewHolderForAdapterPosition(position);
            int step = to < position ? -1 : 1, direction = to < position ? Up : Down;
            if (holder == null || to == position || (callback.GetMovementFlags(recyclerView, holder) >> 16 & direction) == 0) return false;
            callback.OnSelectedChanged(holder, ActionStateDrag);
            for (int p = position; p != to; p += step)
            {
                var target = recyclerView.FindViewHolderForAdapterPosition(holder.AdapterPosition + step);
                if (target == null || !callback.OnMove(recyclerView, holder, target)) break;
            }
            callback.OnSelectedChanged(null, ActionStateIdle);
            callback.ClearView(recyclerView, holder);
            return true;
        }

        public abstract partial class Callback : Java.Lang.Object
        {
            protected Callback() { }
            protected Callback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public static IItemTouchUIUtil DefaultUIUtil { get; } = new UIUtil();

            public abstract int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder);
            public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);
            public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);
            public virtual void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState) { if (viewHolder != null) DefaultUIUtil.OnSelected(viewHolder.ItemView); }
            public virtual void OnChildDraw(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
                => DefaultUIUtil.OnDraw(c, recyclerView, viewHolder.ItemView, dX, dY, actionState, isCurrentlyActive);
            public virtual void OnChildDrawOver(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
                => DefaultUIUtil.OnDrawOver(c, recyclerView, viewHolder.ItemView, dX, dY, actionState, isCurrentlyActive);
            public virtual void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) => DefaultUIUtil.ClearView(viewHolder.ItemView);
            public static int MakeMovementFlags(int dragFlags, int swipeFlags) => (dragFlags << 16) | (swipeFlags << 8) | ((swipeFlags | dragFlags) != 0 ? ActionStateIdle : 0);

            // the view follows the finger: its TranslationX/Y
            sealed class UIUtil : Java.Lang.Object, IItemTouchUIUtil
            {
                public void OnDraw(Canvas c, RecyclerView recyclerView, View view, float dX, float dY, int actionState, bool isCurrentlyActive) { view.TranslationX = dX; view.TranslationY = dY; }
                public void OnDrawOver(Canvas c, RecyclerView recyclerView, View view, float dX, float dY, int actionState, bool isCurrentlyActive) { }
                public void ClearView(View view) { view.TranslationX = 0; view.TranslationY = 0; }
                public void OnSelected(View view) { }
            }
        }

        public abstract partial class SimpleCallback : Callback
        {
            int dragDirs, swipeDirs;
            protected SimpleCallback(int dragDirs, int swipeDirs) { this.dragDirs = dragDirs; this.swipeDirs = swipeDirs; }
            protected SimpleCallback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public virtual int GetSwipeDirs(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) => swipeDirs;
            public virtual int GetDragDirs(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) => dragDirs;
            public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
                => MakeMovementFlags(GetDragDirs(recyclerView, viewHolder), GetSwipeDirs(recyclerView, viewHolder));
        }
    }
}
