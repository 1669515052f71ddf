/*
 * Shows each PreferenceDataItem as a single text row in a RecyclerView and forwards row taps as
 * ItemClick events carrying the row's position. OnCreateViewHolder inflates PreferenceRowItem
 * through the stored context, and OnBindViewHolder writes the item's preferenceName into the row
 * label in title case.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    [Activity(Label = "CommunicationPreferencesAdapter")]
    public class CommunicationPreferencesAdapter : RecyclerView.Adapter
    {
        public event EventHandler<int> ItemClick;
        private Context context;

        /// <summary>
        /// Preference List.
        /// </summary>
        private List<PreferenceDataItem> preferenceDataItem;
        public CommunicationPreferencesAdapter(Context context, List<PreferenceDataItem> item)
        {
            this.context = context;
            preferenceDataItem = item;
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            PreferencesViewHolder viewholder = holder as PreferencesViewHolder;
            // Skips binding when the list is null or the position is past its end; in those cases
            // the row keeps whatever text it already had.
            if (preferenceDataItem != null && preferenceDataItem.Count > position)
            {
                PreferenceDataItem item = preferenceDataItem[position];
                // A null name becomes an empty string so the ToLower call below cannot throw.
                string category = item.preferenceName != null ? item.preferenceName : string.Empty;
                // Lowering first lets ToTitleCase reshape all-caps names, e.g. "EMAIL ALERTS"
                // becomes "Email Alerts"; casing rules come from the current thread's culture.
                viewholder.preferenceRowLabel.Text = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(category.ToLower());
            }

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = ((LayoutInflater)context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.PreferenceRowItem, null);
            PreferencesViewHolder vh = new PreferencesViewHolder(itemView, OnClick);
            return vh;
        }

        void OnClick(int position)
        {
            // Raised only when there is a subscriber, so taps with no listener are ignored.
            if (ItemClick != null)
                ItemClick(this, position);
        }

        public override int ItemCount
        {
            get
            {
                // Reads Count directly, so unlike OnBindViewHolder this needs a non-null list.
                return preferenceDataItem.Count;
            }
        }


        public class PreferencesViewHolder : RecyclerView.ViewHolder
        {
            /// <summary>
            /// Gets the preference row layout.
            /// </summary>
            /// <value>The preference row layout.</value>
            public LinearLayout preferenceRowLayout
            {
                get;
                private set;
            }

            /// <summary>
            /// Gets the preference row label.
            /// </summary>
            /// <value>The preference row label.</value>
            public FontTextView preferenceRowLabel
            {
                get;
                private set;
            }


            public PreferencesViewHolder(View itemView, Action<int> listener) : base(itemView)
            {
                // Locate and cache view references:
                preferenceRowLayout = itemView.FindViewById<LinearLayout>(Resource.Id.preferenceRowLayout);
                preferenceRowLabel = itemView.FindViewById<FontTextView>(Resource.Id.preferenceRowLabel);

                // LayoutPosition is taken when the tap happens, so the index follows the row's
                // current place in the list.
                itemView.Click += (sender, e) => listener(base.LayoutPosition);
            }
        }
    }
}
