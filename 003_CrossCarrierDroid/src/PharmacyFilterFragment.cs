using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using Android.Support.V7.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using CrossCarrier.Droid.IHR;
using XamSvg;

namespace CrossCarrier.Droid {
    /// <summary>
    /// Filter screen for pharmacy search. The selection flags live on the host
    /// PharmacyFilterActivity, not on this fragment, so a recreated view reads its checkbox state
    /// back from there.
    /// </summary>
    public class PharmacyFliterFragment : Fragment, View.IOnClickListener {

        private const int pharmacy_result_code = 1;

        PharmacyFilterActivity activity;

        //UI References
        CardView inNetworkCard;
        CardView ninetyDayRetailCard;
        CardView twentyFourHourPharmacyCard;
        CardView selectAllCard;

        Button inNetworkCheckImage;
        Button ninetyDayRetailCheckImage;
        Button twentyFourHourPharmacyCheckImage;
        Button selectAllCheckImage;

        SvgBitmapDrawable checkboxOn;
        SvgBitmapDrawable checkboxOff;

        Color selected;
        Color unselected;

        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
            // Without this, OnCreateOptionsMenu and OnOptionsItemSelected are never called, so the
            // Apply action and the Home handling would not appear.
            SetHasOptionsMenu(true);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState) {
            var view = inflater.Inflate(Resource.Layout.pharmacy_filter, container, false);
            // This only works when the host is a PharmacyFilterActivity. Any other host throws
            // InvalidCastException here.
            activity = (PharmacyFilterActivity)this.Activity;
            // Must run before InitializeUI, which dereferences every card and checkbox field set
            // here.
            SetupUIReferences(view);
            InitializeUI();
            return view;
        }

        public void InitializeUI() {

            if (Activity is Droid.BaseActivityActionBarActivity) {
                ((Droid.BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Common_Filter"));
            }

            activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // Both drawables are created once and shared by all four checkbox buttons. Only the
            // background reference is swapped on each toggle.
            checkboxOn = SvgFactory.GetDrawable(activity.Resources, Resource.Raw.checkbox_on, 0, 0, null, true,
                  XamSvg.Shared.Cross.SvgFillMode.HorizontalCenter);
            checkboxOff = SvgFactory.GetDrawable(activity.Resources, Resource.Raw.checkbox_off, 0, 0, null, true,
                  XamSvg.Shared.Cross.SvgFillMode.HorizontalCenter);

            //init colors
            selected = this.Resources.GetColor(Resource.Color.color_pharmacy_background_selected);
            unselected = this.Resources.GetColor(Resource.Color.color_pharmacy_background_unselected);

            inNetworkCard.SetOnClickListener(this);
            ninetyDayRetailCard.SetOnClickListener(this);
            twentyFourHourPharmacyCard.SetOnClickListener(this);
            selectAllCard.SetOnClickListener(this);

            // Restores the on or off state from the host activity's flags each time the view is
            // built.
            inNetworkCheckImage.Background = activity.inNetworkSelected ? checkboxOn : checkboxOff;
            ninetyDayRetailCheckImage.Background = activity.ninetyDayRetailSelected ? checkboxOn : checkboxOff;
            twentyFourHourPharmacyCheckImage.Background = activity.twentyFourHourPharmacySelected ? checkboxOn : checkboxOff;
            selectAllCheckImage.Background = activity.allSelected ? checkboxOn : checkboxOff;

        }

        /// <summary>
        /// One listener serves both the four cards and the Apply action view. Each card toggles its
        /// own flag based on the current value in the activity.
        /// </summary>
        public void OnClick(View v) {
            if (v.Id == selectAllCard.Id) {
                if (activity.allSelected) {
                    deselectOption(selectAllCard.Id);
                } else {
                    selectOption(selectAllCard.Id);
                }
            } else if (v.Id == inNetworkCard.Id) {
                if (activity.inNetworkSelected) {
                    deselectOption(inNetworkCard.Id);
                } else {
                    selectOption(inNetworkCard.Id);
                }
            } else if (v.Id == ninetyDayRetailCard.Id) {
                if (activity.ninetyDayRetailSelected) {
                    deselectOption(ninetyDayRetailCard.Id);
                } else {
                    selectOption(ninetyDayRetailCard.Id);
                }
            } else if (v.Id == twentyFourHourPharmacyCard.Id) {
                if (activity.twentyFourHourPharmacySelected) {
                    deselectOption(twentyFourHourPharmacyCard.Id);
                } else {
                    selectOption(twentyFourHourPharmacyCard.Id);
                }
            } 
           
           // This is a separate if, not part of the else-if chain, because the Apply id is never a
           // card id. Only the three individual flags are persisted; allSelected is not saved.
           if (v.Id == Resource.Id.action_apply) {
                // Save the filter selection and send the result back to the calling activity.
                SharedPreferencesUtil.SavePharmacySearchFilterPreferences(
                    Activity,
                    activity.inNetworkSelected,
                    activity.ninetyDayRetailSelected,
                    activity.twentyFourHourPharmacySelected
                );

                //mark search changed
                SharedPreferencesUtil.SaveSearchPreferences(Activity, true, false);

                // The intent is left empty. The caller only receives Result.Ok, and the filter
                // values travel through shared preferences.
                Intent intent = new Intent();

                //Return result to caller
                activity.SetResult(Result.Ok, intent);

                //Finish current activity.
                activity.OnBackPressed();
            }
        }

        /// <summary>
        /// Clearing select-all turns all four flags and checkboxes off. Clearing a single option
        /// only touches that option, and the step below then drops select-all.
        /// </summary>
        private void deselectOption(int id) {
            if (id == selectAllCard.Id) {
                activity.allSelected = false;
                selectAllCheckImage.Background = checkboxOff;
                activity.inNetworkSelected = false;
                inNetworkCheckImage.Background = checkboxOff;
                activity.ninetyDayRetailSelected = false;
                ninetyDayRetailCheckImage.Background = checkboxOff;
                activity.twentyFourHourPharmacySelected = false;
                twentyFourHourPharmacyCheckImage.Background = checkboxOff;
            } else if (id == inNetworkCard.Id) {
                activity.inNetworkSelected = false;
                inNetworkCheckImage.Background = checkboxOff;
            } else if (id == ninetyDayRetailCard.Id) {
                activity.ninetyDayRetailSelected = false;
                ninetyDayRetailCheckImage.Background = checkboxOff;
            } else if (id == twentyFourHourPharmacyCard.Id) {
                activity.twentyFourHourPharmacySelected = false;
                twentyFourHourPharmacyCheckImage.Background = checkboxOff;
            }
            // Once any option is off, "all" can no longer hold, so select-all is cleared too.
            if (activity.allSelected) {
                activity.allSelected = false;
                selectAllCheckImage.Background = checkboxOff;
            }
        }

        /// <summary>
        /// Only the select-all card sets allSelected. Turning on the three options one at a time
        /// leaves it as it was.
        /// </summary>
        private void selectOption(int id) {
            if (id == selectAllCard.Id) {
                activity.allSelected = true;
                selectAllCheckImage.Background = checkboxOn;
                activity.inNetworkSelected = true;
                inNetworkCheckImage.Background = checkboxOn;
                activity.ninetyDayRetailSelected = true;
                ninetyDayRetailCheckImage.Background = checkboxOn;
                activity.twentyFourHourPharmacySelected = true;
                twentyFourHourPharmacyCheckImage.Background = checkboxOn;
            } else if (id == inNetworkCard.Id) {
                activity.inNetworkSelected = true;
                inNetworkCheckImage.Background = checkboxOn;
            } else if (id == ninetyDayRetailCard.Id) {
                activity.ninetyDayRetailSelected = true;
                ninetyDayRetailCheckImage.Background = checkboxOn;
            } else if (id == twentyFourHourPharmacyCard.Id) {
                activity.twentyFourHourPharmacySelected = true;
                twentyFourHourPharmacyCheckImage.Background = checkboxOn;
            }
        }

        /// <summary>
        /// The ids must exist in the pharmacy_filter layout. A missing id yields null, and
        /// InitializeUI then throws.
        /// </summary>
        public void SetupUIReferences(View view) {
            selectAllCard = (CardView)view.FindViewById(Resource.Id.select_all_card);
            selectAllCheckImage = (Button)view.FindViewById(Resource.Id.select_all_checkbox);
            inNetworkCard = (CardView)view.FindViewById(Resource.Id.in_network_card);
            inNetworkCheckImage = (Button)view.FindViewById(Resource.Id.in_network_checkbox);
            twentyFourHourPharmacyCard = (CardView)view.FindViewById(Resource.Id.twenty_four_card);
            twentyFourHourPharmacyCheckImage = (Button)view.FindViewById(Resource.Id.twenty_four_checkbox);
            ninetyDayRetailCard = (CardView)view.FindViewById(Resource.Id.ninety_day_card);
            ninetyDayRetailCheckImage = (Button)view.FindViewById(Resource.Id.ninety_day_checkbox);
        }

        //Manually Handling the Apply button as it is part of the activitiy.
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) {
            // A menu item with an action view does not route clicks to OnOptionsItemSelected, so
            // the listener is attached to the view itself.
            inflater.Inflate(Resource.Menu.filter_menu, menu);
            //pass listener to view action
            menu.FindItem(Resource.Id.action_apply).ActionView.SetOnClickListener(this);
        }
        public override bool OnOptionsItemSelected(IMenuItem item) {
            switch (item.ItemId) {
                // Up navigation records the search as unchanged. The base result is still returned
                // so the host handles the navigation.
                case Android.Resource.Id.Home:
                    //Mark search not changed
                    SharedPreferencesUtil.SaveSearchPreferences(Activity, false, false);
                    break;
                default:
                    break;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
