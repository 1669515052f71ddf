/*
 * Supplies string rows to a list view, drawing each with the platform's single-choice dialog item
 * layout so the strings appear as selectable options. The list passed in is kept by reference, and
 * item ids are just row positions.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace CrossCarrier.Droid
{
	public class AlertDialogWithSimpleList: BaseAdapter<string>
	{
		Activity _context;
		List<string> _lstDataItem;

		public AlertDialogWithSimpleList(Activity context,List<string> lstDataItem)
		{
			_context = context;
			_lstDataItem = lstDataItem;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position,View convertView,ViewGroup parent)
		{
			// A new row is inflated only when the list view has no recycled row to pass in. A
			// recycled row only has its text replaced.
			if(convertView == null)
			{
				convertView = _context.LayoutInflater.Inflate (Android.Resource.Layout.SelectDialogSingleChoice, null);
			}
			convertView.FindViewById<TextView>(Android.Resource.Id.Text1).SetText(this[position],TextView.BufferType.Normal);
	
			return convertView;
		}

		public override int Count
		{
			get
			{ 
				return _lstDataItem.Count;
			}
		}

		public override string this[int index]
		{
			get
			{
				return _lstDataItem [index];
			}
		}
	}
}
