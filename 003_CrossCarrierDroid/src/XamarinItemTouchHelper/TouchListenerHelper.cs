using Android.Support.V7.Widget;
using Android.Views;

namespace XamarinItemTouchHelper
{
	// Touching a row's drag handle starts dragging that row.
	public class TouchListenerHelper : Java.Lang.Object, View.IOnTouchListener
	{
		readonly RecyclerView.ViewHolder viewHolder;
		readonly IOnStartDragListener dragStartListener;

		public TouchListenerHelper(RecyclerView.ViewHolder viewHolder, IOnStartDragListener dragStartListener)
		{
			this.viewHolder = viewHolder;
			this.dragStartListener = dragStartListener;
		}

		public bool OnTouch(View v, MotionEvent e)
		{
			if (e.Action == MotionEventActions.Down)
			{
				dragStartListener.OnStartDrag(viewHolder);
			}
			return false;
		}
	}
}
