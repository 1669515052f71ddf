/*
 * Drag-and-drop list contracts: adapters apply moves and dismissals, holders react to selection,
 * and listeners start drags.
 */
using Android.Support.V7.Widget;

namespace XamarinItemTouchHelper
{
	public interface IItemTouchHelperViewHolder
	{
		void OnItemSelected();
		void OnItemClear();
	}

	public interface IItemTouchHelperAdapter
	{
		bool OnItemMove(int fromPosition, int toPosition);
		void OnItemDismiss(int position);
	}

	public interface IOnStartDragListener
	{
		void OnStartDrag(RecyclerView.ViewHolder viewHolder);
	}

}
