/*
 * Adapter that feeds a spinner from spinnerList, the displayed list set through SetListData, while
 * globalListData keeps the full list given to the constructor. CompareLists builds a sorted copy
 * of the full list without one entry, which callers can pass to SetListData.
 * GetOriginalListPosition maps a string back to its index in the full list. GetCustomView builds
 * both the closed view and the dropdown rows from the same layout and text view ids.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace CrossCarrier.Droid
{
    public class CustomSpinnerAdapter : BaseAdapter
    {
        /// <summary>
        /// Displayed items; SetListData must be called before the spinner reads Count or views,
        /// because nothing else assigns this field.
        /// </summary>
        private List<string> spinnerList;
        private int hideItemPostion;
        private Android.App.Activity context;
        private List<string> globalListData;
        private int LayoutResourceId;
        private int TextResourceId;

        public CustomSpinnerAdapter(Android.App.Activity context, int LayoutResource, int TexttResource, List<string> globalListData) : base()
        {
            this.context = context;
            this.globalListData = globalListData;
            LayoutResourceId = LayoutResource;
            TextResourceId = TexttResource;
        }

        public void setItemToHide(int itemToHide) {
            hideItemPostion = itemToHide;
        }
        public override int Count
        {
            get { return spinnerList.Count; }
        }

        /// <summary>
        /// Returns the last index holding an equal string, or 0 if none does: ["a","b","a"] with
        /// "a" gives 2, and "z" gives 0, the same as a match at index 0.
        /// </summary>
        public int GetOriginalListPosition(string username)
        {
            int pos = 0;
            for (int i = 0; i < globalListData.Count; i++)
            {
                if (globalListData[i].Equals(username))
                {
                    pos = i;
                }
            }
            return pos;
        }

        public void SetListData(List<string> spinnerList) 
        {
            this.spinnerList = spinnerList;
        }

        public List<String> CompareLists(string searchTerm) {

            // GetRange copies the full list so globalListData is left unchanged; Remove drops only
            // the first equal entry. For example, ["c","a","b"] without "a" gives ["b","c"].
            var collectionCopy = globalListData.GetRange(0, globalListData.Count);
            collectionCopy.Remove(searchTerm);
            collectionCopy.Sort();

            return collectionCopy;
        }


        /// <summary>
        /// An item's id is simply its position in the displayed list.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public string GetItemData(int position)
        {

            return spinnerList[position];
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {

            return GetCustomView(position, convertView, parent);
        }


        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public View GetCustomView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;

            // A recycled convertView is reused, and only its text is replaced.
            if (view == null) // no view to re-use, create new
                view = context.LayoutInflater.Inflate(LayoutResourceId, null);
            TextView t = view.FindViewById<TextView>(TextResourceId);
            // For positions outside the displayed list the text is not set, so a reused view keeps
            // its old text.
            if (position >= 0 && position < spinnerList.Count) {
                t.Text = spinnerList[position];
                System.Console.WriteLine("Text is " + spinnerList[position]);
                System.Console.WriteLine("Position " + hideItemPostion.ToString());
            }

            return view;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            return GetCustomView(position, convertView, parent);
        }

        public override Java.Lang.Object GetItem(int position)
        {      
            return null;
        }


    }    
}
