/*
 * A sectioned RecyclerView adapter: dictionary keys are section headers and each key's list holds
 * that section's filter options. Binding draws each option as a checkbox, spinner or text field,
 * and sets accessibility descriptions and focus behaviour. FilterOptionViewHolder takes user
 * input, writes it back into the shared dictionary, and calls NotifyDataSetChanged so every row
 * rebinds from the model. A numeric key stands for an untitled section: its header is hidden and
 * getSectionList gives it an empty title. The shared isUserSelection flag links
 * DropDownFocusChange with each spinner's delayed action to open the dropdown when it gains focus
 * and to restore focus after a choice.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions;
using XamSvg;
using AView = Android.Views.View;

namespace CrossCarrier.Droid
{
    public class ProviderSearchFilterAdapter : SectionedRecyclerViewAdapter<string, BaseProviderFilterOption>
    {
        Activity activity;

        /// <summary>
        /// The same instance is passed to the base class and to every cell holder, so edits made in
        /// the holders are what the adapter and getSectionList read.
        /// </summary>
        Dictionary<string, List<BaseProviderFilterOption>> dictionary;

        public ProviderSearchFilterAdapter(Dictionary<string, List<BaseProviderFilterOption>> inTemp) : base(inTemp)
        {
            dictionary = inTemp;
        }

        /// <summary>
        /// Example: key "0" becomes a section titled "", key "Distance" keeps its title. Sections
        /// follow the dictionary's enumeration order.
        /// </summary>
        public List<ProviderFilterSection> getSectionList()
        {
            List<ProviderFilterSection> returnList = new List<ProviderFilterSection>();

            foreach (var item in dictionary)
            {
                ProviderFilterSection providerFilterSection;
                int i;
                if (int.TryParse(item.Key, out i))
                {
                    providerFilterSection = new ProviderFilterSection("", item.Value);

                }
                else
                {
                    providerFilterSection = new ProviderFilterSection(item.Key, item.Value);
                }
                returnList.Add(providerFilterSection);
            }
            return returnList;
        }

        /// <summary>
        /// Must be called before any spinner row binds, because each spinner's ArrayAdapter is
        /// built with this activity.
        /// </summary>
        public void setContext(Activity activity)
        {
            this.activity = activity;
        }

        bool isUserSelection;//to stop multiple times the methods being called due to the cell being recreated when scrolled onto the screen

        /// <summary>
        /// Every visible state is redrawn from the model, so a NotifyDataSetChanged after a click
        /// is how changes to other rows become visible.
        /// </summary>
        public override void OnBindCellViewHolder(RecyclerView.ViewHolder parent, BaseProviderFilterOption item)
        {
            var holder = parent as FilterOptionViewHolder;
            holder.filterOptionNameTextView.Text = item.GetOptionTitle();
            var tag = item.GetOptionTitle();

            holder.filterOptionCheckBox.Tag = tag;
            holder.filterOptionSpinner.Tag = tag;
            holder.filterOptionEditText.Tag = tag;

            if (item.optionType == ProviderFilterOptionType.Checkbox)
            {
                holder.filterOptionCheckBox.Visibility = ViewStates.Visible;
                holder.filterOptionSpinner.Visibility = ViewStates.Gone;
                holder.filterOptionEditText.Visibility = ViewStates.Gone;
                holder.filterOptionCheckBox.Checked = item.isChecked;
                holder.filterOptionCheckBox.Enabled = item.isEnabled;
                // Disabled options are dimmed to 30% opacity, and the alpha is reset to full for
                // enabled ones because rows are recycled.
                if (!item.isEnabled) holder.ItemView.Alpha = 0.3f; else holder.ItemView.Alpha = 1f;
                holder.filterOptionNameTextView.SetTypeface(null, TypefaceStyle.Normal);
                holder.filterOptionCheckBox.ContentDescription = item.GetOptionTitle();
                // An analytics state is reported on every bind of a checked option, which includes
                // rebinds after NotifyDataSetChanged and after scrolling.
                if (item.isChecked)
                {
                    Com.Adobe.Mobile.Analytics.TrackState("provider filter actions", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:provider search filter", "dordedex:health4me:provider search filter", item.GetOptionTitle()));
                }
            }

            if (item.optionType == ProviderFilterOptionType.Spinner)
            {

                holder.filterOptionSpinner.Visibility = ViewStates.Visible;
                holder.filterOptionCheckBox.Visibility = ViewStates.Gone;
                holder.filterOptionEditText.Visibility = ViewStates.Gone;

                List<string> spinnerOptions = item.spinnerOptions;
                var filterOptionSpinnerAdapter = new ArrayAdapter<string>(activity, Resource.Layout.spinner_selected_item, spinnerOptions);
                filterOptionSpinnerAdapter.SetDropDownViewResource(Resource.Layout.support_simple_spinner_dropdown_item);
                holder.filterOptionSpinner.Adapter = filterOptionSpinnerAdapter;
                holder.filterOptionSpinner.SetSelection(item.selectedSpinnerIndex);
                holder.filterOptionNameTextView.SetTypeface(null, TypefaceStyle.Bold);
                // Spoken as the title followed by the currently selected entry, so spinnerOptions
                // must hold an entry at the selected position.
                holder.filterOptionSpinner.ContentDescription = item.GetOptionTitle() + ", " + spinnerOptions[holder.filterOptionSpinner.SelectedItemPosition];
                holder.filterOptionSpinner.Focusable = true;
                holder.filterOptionSpinner.FocusableInTouchMode = true;
                // Removing and then adding keeps exactly one DropDownFocusChange subscription on a
                // spinner that is rebound many times.
                holder.filterOptionSpinner.FocusChange -= DropDownFocusChange;
                holder.filterOptionSpinner.FocusChange += DropDownFocusChange;
                // Runs 500 ms after a user selection. It resets the shared flag so the next focus
                // can open the dropdown again, returns focus and accessibility focus to the
                // spinner, and refreshes its description with the new choice.
                Action myAction = () =>
                {
                    isUserSelection = false;
                    //if it isnt false then when you press back, then try to reselect same spinner, onItemSelection in the spinner is called again because it becomes the users selection again
                    holder.filterOptionSpinner.RequestFocus();
                    holder.filterOptionSpinner.RequestFocusFromTouch();
                    holder.filterOptionSpinner.ImportantForAccessibility = ImportantForAccessibility.Yes;
                    holder.filterOptionSpinner.FocusableInTouchMode = true;
                    holder.filterOptionSpinner.SendAccessibilityEvent(Android.Views.Accessibility.EventTypes.ViewFocused);
                    holder.filterOptionSpinner.ContentDescription = item.GetOptionTitle() + ", " + spinnerOptions[holder.filterOptionSpinner.SelectedItemPosition];

                };
                // Records e.Position into the option whose title matches the spinner's tag; break
                // leaves only the inner loop, so the search continues through later sections.
                holder.filterOptionSpinner.ItemSelected += (object sender, AdapterView.ItemSelectedEventArgs e) =>
                {

                    //this check is here because for some unknown reason, this event is called more than once on creation
                    if (isUserSelection) new Handler().PostDelayed(myAction, 500);
                    foreach (var filterSection in dictionary)
                    {
                        foreach (var filterOption in filterSection.Value)
                        {
                            if (filterOption.GetOptionTitle() == (string)((Spinner)sender).Tag)
                            {
                                var index = e.Position;
                                filterOption.selectedSpinnerIndex = index;
                                break;
                            }
                        }
                    }

                };
            }

            if (item.optionType == ProviderFilterOptionType.TextInput)
            {
                holder.filterOptionSpinner.Visibility = ViewStates.Gone;
                holder.filterOptionCheckBox.Visibility = ViewStates.Gone;
                holder.filterOptionEditText.Visibility = ViewStates.Visible;
                // Assumes TextInput options are TextInputFilter instances, which supply the
                // placeholder hint.
                holder.filterOptionEditText.Hint = (item as TextInputFilter).placeholder;
                holder.filterOptionEditText.Text = item.inputText;
                holder.filterOptionNameTextView.SetTypeface(null, TypefaceStyle.Bold);
                // The hint is used when the field is empty, so the label always names either the
                // value or what to enter.
                var checkifEmpty = !string.IsNullOrEmpty(holder.filterOptionEditText.Text) ? holder.filterOptionEditText.Text : holder.filterOptionEditText.Hint;
                // The field itself is hidden from accessibility and the label speaks for it,
                // announcing the title, the value or hint, and how to edit.
                holder.filterOptionEditText.ImportantForAccessibility = ImportantForAccessibility.No;
                holder.filterOptionNameTextView.ImportantForAccessibility = ImportantForAccessibility.Yes;
                holder.filterOptionNameTextView.ContentDescription = item.GetOptionTitle() + ", " + checkifEmpty + " edit text field, douple tap to edit";
            }
        }

        /// <summary>
        /// Focus opens the dropdown: gaining focus while no user selection is pending calls
        /// PerformClick and sets the flag. Losing focus while the flag is set pulls focus back to
        /// the spinner. The subscription is then renewed, leaving one handler.
        /// </summary>
        void DropDownFocusChange(object sender, EventArgs e)
        {

            var spinner = (Spinner)sender;
            if (spinner.HasFocus && !isUserSelection)
            {
                spinner.PerformClick();
                isUserSelection = true;
            }
            else if (!spinner.HasFocus && isUserSelection)
            {
                spinner.RequestFocus();
                spinner.RequestFocusFromTouch();
            }
            spinner.FocusChange -= DropDownFocusChange;
            spinner.FocusChange += DropDownFocusChange;
        }

        /// <summary>
        /// Listeners are wired once in the constructor; dict and mAdapter are assigned by
        /// OnCreateCellViewHolder and must be set before any input event arrives.
        /// </summary>
        public class FilterOptionViewHolder : RecyclerView.ViewHolder, AView.IOnClickListener, AdapterView.IOnItemSelectedListener
        {

            public TextView filterOptionNameTextView { get; set; }
            public Spinner filterOptionSpinner { get; set; }
            public EditText filterOptionEditText { get; set; }
            public CheckBox filterOptionCheckBox { get; set; }
            public Dictionary<string, List<BaseProviderFilterOption>> dict { get; set; }
            public ProviderSearchFilterAdapter mAdapter { get; set; }

            /// <summary>
            /// Kept per view holder, so the row showing "Select All" and the row calling
            /// setAllCheckBoxOff each have their own copy.
            /// </summary>
            bool isToggleOn = true;

            public FilterOptionViewHolder(View itemView) : base(itemView)
            {
                filterOptionNameTextView = itemView.FindViewById<TextView>(Resource.Id.filter_option_name_text_view);
                filterOptionSpinner = itemView.FindViewById<Spinner>(Resource.Id.filter_option_spinner);
                filterOptionEditText = itemView.FindViewById<EditText>(Resource.Id.filter_option_edit_text);
                filterOptionCheckBox = itemView.FindViewById<CheckBox>(Resource.Id.filter_option_check_box);
                // Subscribed once per holder, so rebinding a recycled row does not add handlers;
                // the tag set at bind time selects which option receives the text.
                filterOptionEditText.AfterTextChanged += FilterOptionEditText_AfterTextChanged;
                filterOptionCheckBox.SetOnClickListener(this);
            }

            void FilterOptionEditText_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
            {
                var view = (EditText)sender;
                var tag = (string)view.Tag;
                foreach (var filterSection in dict)
                {
                    foreach (var filterOption in filterSection.Value)
                    {
                        if (filterOption.GetOptionTitle() == tag)
                        {
                            filterOption.inputText = e.Editable.ToString();
                            break;
                        }
                    }
                }
            }

            /// <summary>
            /// Takes the selected item view's parent as the Spinner and stores the position in the
            /// option with the matching title.
            /// </summary>
            public void OnItemSelected(AdapterView parent, AView view, int position, long id)
            {
                var spinner = view.Parent as Spinner;
                var tag = (string)spinner.Tag;
                foreach (var filterSection in dict)
                {
                    foreach (var filterOption in filterSection.Value)
                    {
                        if (filterOption.GetOptionTitle() == tag)
                        {
                            filterOption.selectedSpinnerIndex = position;
                            break;
                        }
                    }
                }
            }

            /// <summary>
            /// By the time the click arrives the checkbox has already toggled, so view.Checked is
            /// the new state. Every path ends with NotifyDataSetChanged so all rows rebind from the
            /// updated model.
            /// </summary>
            public void OnClick(View v)
            {
                var view = (CheckBox)v;
                string tag = (string)view.Tag;
                if (tag == "Select All")
                {

                    if (!view.Checked)
                    {
                        // Unchecking "Select All" clears the options only while isToggleOn is
                        // true.
                        if (isToggleOn) toggleAllCheckboxes(view.Checked);

                    }
                    else
                    {
                        isToggleOn = true;
                        toggleAllCheckboxes(view.Checked);
                    }
                }
                else if (tag == "Convenience Care Advantage")
                {
                    // This option is exclusive: checking it turns off and disables all the others,
                    // and unchecking it re-enables them.
                    if (view.Checked)
                    {
                        disableOtherOptions();
                    }
                    else
                    {
                        enableOtherOptions();
                    }
                }
                else
                {
                    foreach (var filterSection in dict)
                    {
                        foreach (var filterOption in filterSection.Value)
                        {
                            if (filterOption.GetOptionTitle() == tag)
                            {
                                filterOption.isChecked = view.Checked;
                                if (view.Checked) break;
                                setAllCheckBoxOff();
                                break;
                            }
                        }
                    }
                }
                mAdapter.NotifyDataSetChanged();
            }

            /// <summary>
            /// Leaves only the exclusive option checked and enabled; "Select All" is also unchecked
            /// and disabled.
            /// </summary>
            public void disableOtherOptions()
            {

                foreach (var item in dict)
                {
                    foreach (var subItem in item.Value)
                    {
                        if (subItem.optionTitle != "Convenience Care Advantage")
                        {
                            subItem.isChecked = false;
                            subItem.isEnabled = false;
                        }
                        else
                        {
                            subItem.isChecked = true;
                            subItem.isEnabled = true;
                        }
                    }
                }

            }

            /// <summary>
            /// Re-enables and unchecks every option, the exclusive one included.
            /// </summary>
            public void enableOtherOptions()
            {

                foreach (var item in dict)
                {
                    foreach (var subItem in item.Value)
                    {
                        subItem.isEnabled = true;
                        subItem.isChecked = false;

                    }
                }


            }

            /// <summary>
            /// Changes every option except the exclusive one, "Select All" included.
            /// </summary>
            public void toggleAllCheckboxes(bool isChecked)
            {
                foreach (var item in dict)
                {
                    foreach (var subItem in item.Value)
                    {
                        if (subItem.GetOptionTitle() != "Convenience Care Advantage")
                        {
                            subItem.isChecked = isChecked;
                        }
                    }
                }
            }


            /// <summary>
            /// Requires an empty-string key whose first option is "Select All"; only the model is
            /// changed, and the NotifyDataSetChanged in OnClick redraws the box.
            /// </summary>
            void setAllCheckBoxOff()
            {
                isToggleOn = false;
                dict[""][0].isChecked = false;
            }

            public void OnNothingSelected(AdapterView parent)
            {
            }

        }

        public class HeaderViewHolder : RecyclerView.ViewHolder
        {

            public TextView sectionNameTextView { get; set; }

            public HeaderViewHolder(View itemView) : base(itemView)
            {
                sectionNameTextView = itemView.FindViewById<TextView>(Resource.Id.section_name_text_view);
            }
        }



        /// <summary>
        /// A numeric key gets a hidden header. "Specialty" adds an explanatory second line in black
        /// through Html.FromHtml. The content description uses the raw key plus " Heading".
        /// </summary>
        public override void OnBindHeaderViewHolder(RecyclerView.ViewHolder parent, string item, int numItemsInSection)
        {
            var holder = parent as HeaderViewHolder;
            int i;
            string headerString = int.TryParse(item, out i) ? "" : item;
            if (item.Equals("Specialty"))
            {
                string stringy = "Specialties listed are based on your initial search and can change if your search criteria is modified";
                holder.sectionNameTextView.TextFormatted = Html.FromHtml(headerString.ToUpper() + "<br><font color='black'>" + stringy + "</font></br>");
            }
            else
            {
                holder.sectionNameTextView.Text = headerString.ToUpper();
            }
            holder.sectionNameTextView.SetTextColor(BrandManager.GetPrimaryColor());
            // Checks the text just set, so numeric keys, which give "", collapse the header row.
            if (String.IsNullOrEmpty(holder.sectionNameTextView.Text))
            {
                holder.sectionNameTextView.Visibility = ViewStates.Gone;
            }
            else
            {
                holder.sectionNameTextView.Visibility = ViewStates.Visible;
                holder.sectionNameTextView.ContentDescription = item + " Heading";
            }
        }

        public override RecyclerView.ViewHolder OnCreateCellViewHolder(ViewGroup parent)
        {
            View v = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_child, parent, false);
            // Each cell holder gets the shared dictionary and this adapter so its click and text
            // handlers can change the model and trigger a rebind.
            return new FilterOptionViewHolder(v) { dict = this.dictionary, mAdapter = this };
        }

        public override RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent)
        {
            View v = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_header, parent, false);
            return new HeaderViewHolder(v);
        }

    }
}
