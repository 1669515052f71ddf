/*
 * A generic RecyclerView adapter that shows a dictionary of sections as one flat list of header
 * rows and cell rows. ConvertDictToList builds that list, which backs ItemCount, GetItemViewType
 * and binding. Subclasses supply the view holders and fill them through four abstract methods.
 * Cell holders get click and long-click handlers when they are created. These look up the holder's
 * current position at click time and raise NonHeaderCellClick or NonHeaderCellLongClick with the
 * item.
 */
using Android.Support.V7.Widget;
using Android.Views;
using System;
using System.Collections.Generic;

namespace CrossCarrier.Droid
{

    public abstract class SectionedRecyclerViewAdapter<T1, T2> : RecyclerView.Adapter
    {

        private Dictionary<T1, List<T2>> _dict;
        public List<ListItem> sectionList { get; private set; }

        public Dictionary<T1, List<T2>> ListDict
        {
            get
            {
                return _dict;
            }
            set
            {
                _dict = value;
                // Replacing the dictionary rebuilds the flattened list; the setter does not notify
                // the RecyclerView of the change.
                sectionList = ConvertDictToList(_dict);
            }
        }

        private EventHandler clickFunc;
        private EventHandler<View.LongClickEventArgs> longClickFunc;

        public event EventHandler<T2> NonHeaderCellClick;
        public event EventHandler<T2> NonHeaderCellLongClick;

        public SectionedRecyclerViewAdapter(Dictionary<T1, List<T2>> inTemp)
        {
            sectionList = ConvertDictToList(inTemp);
            _dict = inTemp;

            sectionList = ConvertDictToList(_dict);

        }

        /// <summary>
        /// Each key adds a header followed by one cell per item, in the dictionary's enumeration
        /// order. {A:[x,y], B:[]} gives Header A, x, y, Header B: four rows. An empty section still
        /// gets its header.
        /// </summary>
        private List<ListItem> ConvertDictToList(Dictionary<T1, List<T2>> inDict)
        {
            var sectionList = new List<ListItem>();

            foreach (T1 h in inDict.Keys)
            {
                HeaderItem header = new HeaderItem();
                header.SectionHeader = h;
                sectionList.Add(header);

                foreach (T2 t in inDict[h])
                {
                    var item = t as Object;
                    CellItem cellItem = new CellItem();
                    cellItem.CellObject = item;
                    sectionList.Add(cellItem);
                }
            }

            return sectionList;
        }
    
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == ListItem.TYPE_HEADER)
            {
                return OnCreateHeaderViewHolder(parent);
            }
            else 
            {
                var holder = OnCreateCellViewHolder(parent);
                // The handlers capture the holder rather than a position, because a holder is
                // rebound to different rows; the position is resolved when the click happens.
                clickFunc = (sender, e) => CellClicked(sender, e, holder);
                longClickFunc = (sender, e) => CellLongClicked(sender, e, holder);
                holder.ItemView.Click += clickFunc;
                holder.ItemView.LongClick += longClickFunc;
                return holder;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (GetItemViewType(position) == ListItem.TYPE_HEADER)
            {
                T1 item = (T1)((HeaderItem)sectionList[position]).SectionHeader;
                // The count comes from the dictionary, so the header's key must still be present
                // there.
                int numItemsInSection = _dict[item].Count;
                OnBindHeaderViewHolder(holder, item, numItemsInSection);
            }
            else
            {
                T2 item = (T2)((CellItem)sectionList[position]).CellObject;
                OnBindCellViewHolder(holder, item);
            }
        }

        public abstract void OnBindHeaderViewHolder(RecyclerView.ViewHolder parent, T1 item, int numItemsInSection);
        public abstract void OnBindCellViewHolder(RecyclerView.ViewHolder parent, T2 item);

        public abstract RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent);
        public abstract RecyclerView.ViewHolder OnCreateCellViewHolder(ViewGroup parent);

        private void CellClicked(object sender, EventArgs e, RecyclerView.ViewHolder position)
        {
            if (sectionList != null)
            {
                // AdapterPosition is -1 while the holder has no current position, and such clicks
                // are ignored. Only cell holders get these handlers, so the cast to CellItem
                // matches.
                if (position.AdapterPosition >= 0 && sectionList.Count > position.AdapterPosition)
                {
                    T2 item = (T2)((CellItem)sectionList[position.AdapterPosition]).CellObject;
                    OnNonHeaderCellClick(item);
                }
            }


        }

        private void CellLongClicked(object sender, View.LongClickEventArgs e, RecyclerView.ViewHolder position)
        {
            if (position.AdapterPosition >= 0 && sectionList.Count > position.AdapterPosition)
            {
                T2 item = (T2)((CellItem)sectionList[position.AdapterPosition]).CellObject;
                OnNonHeaderCellLongClick(item);
            }
        }

        private void OnNonHeaderCellClick(T2 item)
        {
            if (NonHeaderCellClick != null)
            {
                NonHeaderCellClick(this, item);
            }
        }

        private void OnNonHeaderCellLongClick(T2 item)
        {
            if (NonHeaderCellLongClick != null)
            {
                NonHeaderCellLongClick(this, item);
            }
        }

        public T2 GetItemAtPosition(int position)
        {
            // The position must refer to a cell row; a header row fails the CellItem cast with
            // InvalidCastException.
            T2 item = (T2)((CellItem)sectionList[position]).CellObject;

            return item;

        }

        public override int GetItemViewType(int position)
        {
            // Returns 0 for headers and 1 for cells, the values OnCreateViewHolder receives as
            // viewType.
            return sectionList[position].getType();
        }

        public override int ItemCount { get { return sectionList.Count; } }
    }

    /// <summary>
    /// Row types for the flattened list; each subclass reports one of the two constants.
    /// </summary>
    public abstract class ListItem
    {
        public static int TYPE_HEADER = 0;
        public static int TYPE_CELL = 1;
        public abstract int getType();
    }

    public class HeaderItem : ListItem
    {
        public object SectionHeader { get; set; }
        public override int getType()
        {
            return TYPE_HEADER;
        }
    }

    public class CellItem : ListItem
    {
        public object CellObject { get; set; }
        public override int getType()
        {
            return TYPE_CELL;
        }
    }

}
