/*
 * Feeds an ExpandableListView with filter sections as groups and their filter options as children,
 * and draws each option as a checkbox, a spinner or a text field depending on its type. Every
 * widget gets the option's title as its Tag. The listeners (OnItemSelected, OnCheckedChanged and
 * the text handler) use that tag to find the matching option in filterSections and write the
 * user's choice back into the model. Child rows are recorded per group in viewDictionary so that
 * the "Select All" logic can reach the live checkboxes. The turnAllCheckboxesOnOrOff flag lets an
 * individual uncheck clear "Select All" without clearing every other option.
 */
using System.Collections.Generic;
using CrossCarrier.Model;
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;
using CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions;
using XamSvg;
using Android.Content;
using System;
using CrossCarrier.Strategies;
using Android.Text;
using Android.Util;
using System.Linq;

namespace CrossCarrier.Droid
{
    public class FindCareFilterExpAdapter : BaseExpandableListAdapter, AdapterView.IOnItemSelectedListener, CompoundButton.IOnCheckedChangeListener
    {
        /// <summary>
        /// The model this adapter both renders and mutates; GetFilterSectionList returns this same
        /// list, so callers read the user's edits from it.
        /// </summary>
        private List<ProviderFilterSection> filterSections;
        private readonly Activity activity;
        /// <summary>
        /// Group position to every row view handed out for that group; a view is added only if not
        /// already listed, and entries are never removed, so a recycled row can be listed under
        /// more than one group.
        /// </summary>
        private Dictionary<int, List<View>> viewDictionary;
        public List<ProviderFilterSection> GetFilterSectionList()
        {
            return filterSections;
        }

		/// <summary>
		/// While true, unchecking "Select All" clears every option; setAllCheckBoxOff sets it false
		/// first so that its own programmatic uncheck of "Select All" does not cascade.
		/// </summary>
		bool turnAllCheckboxesOnOrOff = true;
		public FindCareFilterExpAdapter(List<ProviderFilterSection> filterSections, Activity activity)
        {
            this.activity = activity;
            this.filterSections = filterSections;
            this.viewDictionary = new Dictionary<int, List<View>>();
        }

        public override int GroupCount
        {
            get {
                return filterSections.Count;
            }
        }
            
        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        public BaseProviderFilterOption GetFilterOption(int groupPosition, int childPosition)
        {
            return this.filterSections[groupPosition].filterOptions[childPosition];
        }

        /// <summary>
        /// The child id is the option's index within its group.
        /// </summary>
        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override int GetChildrenCount(int groupPosition)
        {
            return this.filterSections[groupPosition].filterOptions.Count;
        }


        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null;
        }

        public ProviderFilterSection GetSection(int groupPosition)
        {
            return filterSections[groupPosition];
        }
        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            var filterOption = this.GetFilterOption(groupPosition, childPosition);
            ChildViewHolder holder = null;

			// The title is the only link from a widget back to its model entry; the listeners take
			// the first option with a matching title in each section.
			string tag = filterOption.GetOptionTitle();
            if (convertView != null)
            {
                holder = convertView.Tag as ChildViewHolder;
            }
            // A recycled row reuses the holder stored in its Tag; only a fresh row is inflated and
            // has its child views looked up once.
            if (convertView == null)
            {
                convertView = this.activity.LayoutInflater.Inflate(Resource.Layout.row_child, parent, false);
                holder = new ChildViewHolder();
				holder.filterOptionNameTextView = convertView.FindViewById<TextView>(Resource.Id.filter_option_name_text_view);
                holder.filterOptionSpinner = convertView.FindViewById<Spinner>(Resource.Id.filter_option_spinner);
				holder.filterOptionEditText = convertView.FindViewById<EditText>(Resource.Id.filter_option_edit_text);
				holder.filterOptionCheckBox = convertView.FindViewById<CheckBox>(Resource.Id.filter_option_check_box);
                convertView.Tag = holder;
            }

			// Tags are reassigned on every bind because a recycled row may previously have shown a
			// different option.
			holder.filterOptionCheckBox.Tag = tag;
            holder.filterOptionSpinner.Tag = tag;
            holder.filterOptionEditText.Tag = tag;

            holder.filterOptionNameTextView.Text = filterOption.GetOptionTitle();
				
            if(filterOption.optionType == ProviderFilterOptionType.Checkbox)
            {
				holder.filterOptionCheckBox.Visibility = ViewStates.Visible;
                holder.filterOptionSpinner.Visibility = ViewStates.Gone;
                holder.filterOptionEditText.Visibility = ViewStates.Gone;
				// The listener is detached while Checked is restored from the model, so binding
				// does not call OnCheckedChanged and trigger the select-all logic.
				holder.filterOptionCheckBox.SetOnCheckedChangeListener(null);
                holder.filterOptionCheckBox.Checked = filterOption.isChecked;
				holder.filterOptionCheckBox.SetOnCheckedChangeListener(this);
            }

            if (filterOption.optionType == ProviderFilterOptionType.Spinner)
            {
                holder.filterOptionSpinner.Visibility = ViewStates.Visible;
				holder.filterOptionCheckBox.Visibility = ViewStates.Gone;
                holder.filterOptionEditText.Visibility = ViewStates.Gone;

                // Assumes Spinner-type options are SpinnerFilter instances; a new ArrayAdapter is
                // built on each bind and the saved selectedSpinnerIndex is restored.
                List<string> spinnerOptions = (filterOption as SpinnerFilter).GetSpinnerFilterOptions();
                var filterOptionSpinnerAdapter = new ArrayAdapter<string>(activity, Resource.Layout.spinner_selected_item, spinnerOptions);
                filterOptionSpinnerAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleListItem1);
                holder.filterOptionSpinner.Adapter = filterOptionSpinnerAdapter;
                holder.filterOptionSpinner.SetSelection(filterOption.selectedSpinnerIndex);
                holder.filterOptionSpinner.OnItemSelectedListener = this;
            }

            if (filterOption.optionType == ProviderFilterOptionType.TextInput)
            {
                holder.filterOptionSpinner.Visibility = ViewStates.Gone;
                holder.filterOptionCheckBox.Visibility = ViewStates.Gone;
                holder.filterOptionEditText.Visibility = ViewStates.Visible;
				holder.filterOptionEditText.AfterTextChanged += FilterOptionEditText_AfterTextChanged;
            }

            // Remembers this row under its group so checkAllCheckboxes and setAllCheckBoxOff can
            // reach its checkbox later.
            if (viewDictionary.ContainsKey(groupPosition))
            {
                if (!viewDictionary[groupPosition].Contains(convertView))
                {
                    List<View> views = viewDictionary[groupPosition];
                    views.Add(convertView);
                    viewDictionary[groupPosition] = views;
                }
            }
            else
            {
                List<View> views = new List<View>();
                views.Add(convertView);
                viewDictionary.Add(groupPosition, views);
            }
            return convertView;
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            var section = this.GetSection(groupPosition);
            GroupViewHolder holder = null;
            if (convertView == null)
            {
                convertView = convertView ?? activity.LayoutInflater.Inflate(Resource.Layout.row_header, parent, false);
                holder = new GroupViewHolder();
				holder.sectionNameTextView = convertView.FindViewById<TextView>(Resource.Id.section_name_text_view);
                convertView.Tag = holder;
            }
            else
            {
                holder = convertView.Tag as GroupViewHolder;
            }

			((ExpandableListView)parent).ExpandGroup(groupPosition);
            // The group was just forced open above, so sections show expanded whenever their
            // header is drawn.
            holder.sectionNameTextView.Text = section.title;
			holder.sectionNameTextView.SetTextColor(BrandManager.GetPrimaryColor());
            // An empty title hides the header row, leaving the options shown without a heading.
            if (string.IsNullOrEmpty(section.title))
            {
                convertView.Visibility = ViewStates.Gone;
            }
            else
            {
                convertView.Visibility = ViewStates.Visible;
            }
            return convertView;

        }

        public override bool HasStableIds
        {

            get { return true; }
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public void OnItemSelected(AdapterView parent, View view, int position, long id)
        {
            // The selected item view's parent is taken to be the Spinner, whose tag holds the
            // option title; break leaves only the inner loop, so every section is still searched.
            var spinner = view.Parent as Spinner;
            var tag = (string) spinner.Tag;

            foreach(var filterSection in this.filterSections)
            {
                foreach(var filterOption in filterSection.filterOptions)
                {
                    if(filterOption.GetOptionTitle() == tag)
                    {
                        filterOption.selectedSpinnerIndex = position;
                        break;
                    }
                }
            }
        }

        public void OnNothingSelected(AdapterView parent)
        {
            
        }

        private class ChildViewHolder : Java.Lang.Object
        {
            public TextView filterOptionNameTextView { get; set; }
            public Spinner filterOptionSpinner { get; set; }
            public EditText filterOptionEditText { get; set; }
            public CheckBox filterOptionCheckBox { get; set; }
        }

        private class GroupViewHolder : Java.Lang.Object
        {
            public TextView sectionNameTextView { get; set; }
        }

		/// <summary>
		/// Sets the checkbox of every recorded row, reading keys 0 through Count-1 as group
		/// positions. Each change raises OnCheckedChanged on boxes that have the listener attached,
		/// and that handler updates the model.
		/// </summary>
		public void checkAllCheckboxes(bool isChecked)
		{
			
			for (int index = 0; index < viewDictionary.Count; index++)
			{
				
				var array = (List<View>)viewDictionary[index];
				for (int j = 0; j < array.Count; j++)
				{
					var checkBox =  array[j].FindViewById<CheckBox>(Resource.Id.filter_option_check_box);
					checkBox.Checked = isChecked;
				}

			}
		}

		/// <summary>
		/// Changes only the model; the visible checkboxes are set separately by checkAllCheckboxes.
		/// </summary>
		void checkAllOptionsLogic(bool isChecked)
		{

				foreach (var item in filterSections)
				{
					foreach (var subItem in item.filterOptions)
					{
						
							subItem.isChecked = isChecked;

					}
				}
			
		}

		/// <summary>
		/// Treats the first option of the first section as "Select All". The flag is cleared before
		/// the box is unchecked, so the OnCheckedChanged call that follows returns without clearing
		/// the other options.
		/// </summary>
		void setAllCheckBoxOff()
		{
			turnAllCheckboxesOnOrOff = false;
			var selectAllTag = this.filterSections[0].filterOptions[0].GetOptionTitle();
			foreach (var views in viewDictionary.Values)
			{
				foreach (var row in views)
				{
					var checkBox = row.FindViewById<CheckBox>(Resource.Id.filter_option_check_box);
					if ((string)checkBox.Tag == selectAllTag)
					{
						checkBox.Checked = false;
					}
				}
			}
			this.filterSections[0].filterOptions[0].isChecked = false;

		}
		/// <summary>
		/// Example: checking "Select All" sets the flag and checks everything. Unchecking option B
		/// then sets B.isChecked false and calls setAllCheckBoxOff. That unchecks "Select All" with
		/// the flag false, so this handler runs again and does nothing, and the other options stay
		/// checked.
		/// </summary>
		public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
		{
			var view = (CheckBox)buttonView;
			string tag = (string)view.Tag;
			if (tag == "Select All")
			{

				// Unchecking "Select All" when the flag is false falls through with no action.
				if (!view.Checked)
				{
					
					if (turnAllCheckboxesOnOrOff)
					{

						checkAllCheckboxes(view.Checked);
						checkAllOptionsLogic(view.Checked);
						return;
					}


				}
				else
				{
					turnAllCheckboxesOnOrOff = true;
					checkAllCheckboxes(view.Checked);
					checkAllOptionsLogic(view.Checked);
					return;
				}
				

			}
			else
			{
				foreach (var filterSection in filterSections)
				{
					foreach (var filterOption in filterSection.filterOptions)
					{
						if (filterOption.GetOptionTitle() == tag)
						{
							filterOption.isChecked = isChecked;
							// Checking a single option leaves "Select All" unchanged; only an
							// uncheck clears it.
							if (isChecked)
							{
								break;
							}
							setAllCheckBoxOff();
							break;

						}

					}
				}
			}



		}

        /// <summary>
        /// Copies the edited text into inputText of the option whose title matches the EditText's
        /// tag.
        /// </summary>
        void FilterOptionEditText_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            var view = (EditText)sender;
            var tag = (string)view.Tag;
            foreach (var filterSection in filterSections)
            {
                foreach (var filterOption in filterSection.filterOptions)
                {
                    if (filterOption.GetOptionTitle() == tag)
                    {
                        filterOption.inputText = e.Editable.ToString();
                        break;
                    }
                }
            }
        }
    }
}
