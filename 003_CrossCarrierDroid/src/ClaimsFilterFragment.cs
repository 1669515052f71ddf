/*
 * Builds a flat list of claim filter rows, restores the last saved selection, and writes the new
 * selection back when the done button is pressed. OnStart reads a JSON ClaimsFilter from shared
 * preferences. setupFilterDictionary then fills claimFilterList with an "All" row followed by
 * header and item rows, whose groups depend on the user kind reported by Configuration.
 * populateListView applies either the saved state or the all-selected state and binds the adapter.
 * Taps flip IsSelected in place; OnClick turns the selected rows into a new ClaimsFilter, saves it
 * and finishes the host activity with Result.Ok.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using ADBMobile_XamarinAndroidBinding;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Com.Adobe.Mobile;

namespace CrossCarrier.Droid
{
	public class ClaimsFilterFragment : Fragment, View.IOnClickListener
	{
		private RecyclerView filterRecyclerView;
		private ClaimsFilterAdapter adapter;
		/// <summary>
		/// The adapter is built over this same list, so selection changes made here appear after
		/// NotifyDataSetChanged. Index 0 is always the All row with GroupType 0, because
		/// setupFilterDictionary adds it first on every call.
		/// </summary>
		private List<Claims.ClaimFilterItem> claimFilterList;

		private ClaimsFilterActivity activity;
		/// <summary>
		/// Last saved filter, or null when nothing is stored; UpdateFilterObj replaces it with a
		/// fresh object built from the current rows.
		/// </summary>
		private ClaimsFilter filterObj;

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetHasOptionsMenu(true);

			// The cast throws InvalidCastException if any other activity hosts this fragment; that
			// activity's launch intent also supplies the member and location lists read later.
			activity = (ClaimsFilterActivity)Activity;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
				Bundle savedInstanceState)
		{

			var view = inflater.Inflate(Resource.Layout.fragment_claims_filter, container, false);
			setupUIReferences(view);
			// The toolbar title is set only when the host derives from
			// BaseActivityActionBarActivity; any other host keeps its own title.
			if (Activity is BaseActivityActionBarActivity)
			{
				((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localizations.Localization.SharedLocalization.GetString("Common_Filter"));
			}
			return view;
		}

		public override void OnStart()
		{
			base.OnStart();

			// Reloaded on every start, so returning to this screen shows the last committed filter
			// rather than unsaved taps. A missing key gives null and leaves filterObj unchanged.
			string filterObjectString = Application.Context.GetSharedPreferences("FILTER_OREDR_PREFERENCES", FileCreationMode.Private).GetString("filterObjectString", null);

			if (filterObjectString != null)
			{
				filterObj = JsonConvert.DeserializeObject<ClaimsFilter>(filterObjectString);
			}

			// Order matters: the rows must exist before populateListView marks selections on them.
			setupFilterDictionary();
			populateListView();
		}

		private void setupFilterDictionary()
		{
			// A new list is built on each start, and populateListView then builds a new adapter
			// over it.
			claimFilterList = new List<Claims.ClaimFilterItem>();

			var allItemsObj = new Claims.ClaimFilterItem();
			allItemsObj.Name = Localizations.Localization.SharedLocalization.GetString("Common_All");
			allItemsObj.GroupType = 0;
			claimFilterList.Add(allItemsObj);

			List<string> memberNames = new List<string>();
			List<string> locations = new List<string>();

			// Global users get member and country groups, legacy users get only members, and
			// everyone else gets claim type, member, managed-status and date range groups. The
			// intent must carry the named string array extras; a missing extra comes back as null,
			// and ToList then throws ArgumentNullException.
			if (Configuration.SharedConfiguration.IsGlobalUser())
			{
				memberNames = new List<string>();
				memberNames = ((Activity)activity).Intent.GetStringArrayListExtra("memberNamesList").ToList();
				locations = new List<string>();
				locations = ((Activity)activity).Intent.GetStringArrayListExtra("locationsList").ToList();


				// Example: members ["A", "B"] and locations ["X"] give All, member header, A, B,
				// country header, X, six rows in all.
				AddHeaderToClaimFilterList(Localizations.Localization.SharedLocalization.GetString("Claims_FamilyMember"), (int)ClaimsFilter.ClaimFilterTypes.FamilyMember);

				AddItemsToClaimFilterList(memberNames, (int)ClaimsFilter.ClaimFilterTypes.FamilyMember);

				AddHeaderToClaimFilterList(Localizations.Localization.SharedLocalization.GetString("Claims_CountryLocation"), (int)ClaimsFilter.ClaimFilterTypes.CountryOfService);

				AddItemsToClaimFilterList(locations, (int)ClaimsFilter.ClaimFilterTypes.CountryOfService);
			}
			else if (Configuration.SharedConfiguration.IsLegacyDorlezoUser())
			{
				memberNames = ((Activity)activity).Intent.GetStringArrayListExtra("memberNamesList").ToList();
				AddHeaderToClaimFilterList(Localizations.Localization.SharedLocalization.GetString("Claims_FamilyMember"), (int)ClaimsFilter.ClaimFilterTypes.FamilyMember);
				AddItemsToClaimFilterList(memberNames, (int)ClaimsFilter.ClaimFilterTypes.FamilyMember);
			}
			else
			{
				List<string> flaggedOptions = new List<string>();
				List<string> dateRangeOptions = new List<string>();
        // These option names are localized strings and are saved as such, so SetSelectedItems can
        // only match them back while the app language stays the same.
        List<string> claimTypes = new List<string>()
        {
            Localizations.Localization.SharedLocalization.GetString("Claims_Medical"),
					Localizations.Localization.SharedLocalization.GetString("Claims_Pharmacy"),
					Localizations.Localization.SharedLocalization.GetString("Claims_Dental"),
        };

        memberNames = ((Activity)activity).Intent.GetStringArrayListExtra("memberNamesList").ToList();

				flaggedOptions = new List<string>()
				{
					Localizations.Localization.SharedLocalization.GetString("Claims_Flagged"),
					Localizations.Localization.SharedLocalization.GetString("Claims_MarkedAsPaid"),
					Localizations.Localization.SharedLocalization.GetString("Claims_Noted"),
					Localizations.Localization.SharedLocalization.GetString("Claims_AllManaged"),
					Localizations.Localization.SharedLocalization.GetString("Claims_YouMayOwe")
				};

				dateRangeOptions = new List<string>()
				{
					Localizations.Localization.SharedLocalization.GetString("Claims_LastThirtyDays"),
					Localizations.Localization.SharedLocalization.GetString("Claims_LastSixtyDays"),
					Localizations.Localization.SharedLocalization.GetString("Claims_LastSixMonths"),
					Localizations.Localization.SharedLocalization.GetString("Common_CurrentYear"),
					Localizations.Localization.SharedLocalization.GetString("Common_PreviousYear"),
				};

				AddHeaderToClaimFilterList(Localizations.Localization.SharedLocalization.GetString("Claims_ClaimType"), (int)ClaimsFilter.ClaimFilterTypes.ServiceType);

				AddItemsToClaimFilterList(claimTypes, (int)ClaimsFilter.ClaimFilterTypes.ServiceType);

				AddHeaderToClaimFilterList(Localizations.Localization.SharedLocalization.GetString("Claims_FamilyMember"), (int)ClaimsFilter.ClaimFilterTypes.FamilyMember);

				AddItemsToClaimFilterList(memberNames, (int)ClaimsFilter.ClaimFilterTypes.FamilyMember);

				AddHeaderToClaimFilterList(Localizations.Localization.SharedLocalization.GetString("Claims_Managed"), (int)ClaimsFilter.ClaimFilterTypes.FlaggedOptions);

				AddItemsToClaimFilterList(flaggedOptions, (int)ClaimsFilter.ClaimFilterTypes.FlaggedOptions);

				AddHeaderToClaimFilterList(Localizations.Localization.SharedLocalization.GetString("Claims_DateRange"), (int)ClaimsFilter.ClaimFilterTypes.DateRange);
				AddItemsToClaimFilterList(dateRangeOptions, (int)ClaimsFilter.ClaimFilterTypes.DateRange);
			}
		}

		private void populateListView()
		{
			// With no saved filter, every non-header row starts selected, the All row included.
			if (filterObj == null)
			{
				SetSelctionOfAllItems(true);
			}
			else
			{
				SetSavedItems();
			}

			// HasStableIds has to be set before SetAdapter registers the RecyclerView's observers;
			// changing it after that throws.
			adapter = new ClaimsFilterAdapter(claimFilterList);
			adapter.ItemClick += OnItemClick;
			adapter.HasStableIds = true;
			filterRecyclerView.SetAdapter(adapter);
		}

		/// <summary>
		/// A header row carries the group type of the items that follow it, but every selection
		/// method skips header rows.
		/// </summary>
		private void AddHeaderToClaimFilterList(string name, int groupType)
		{
			var groupObj = new Claims.ClaimFilterItem();
			groupObj.Name = name;
			groupObj.GroupType = groupType;
			groupObj.IsHeader = true;

			claimFilterList.Add(groupObj);
		}

		private void AddItemsToClaimFilterList(List<string> items, int groupType)
		{
			foreach (var item in items)
			{
				var itemObj = new Claims.ClaimFilterItem();
				itemObj.Name = item;
				itemObj.GroupType = groupType;
				itemObj.IsHeader = false;
				claimFilterList.Add(itemObj);
			}
		}

		private void SetSavedItems()
		{
			// The null-conditional chain turns a null filter or a null list into a false
			// comparison, so missing or empty groups are skipped.
			if (filterObj?.MemberNames?.Count > 0)
			{
				SetSelectedItems(filterObj.MemberNames);
			}

			if (filterObj?.CountryList?.Count > 0)
			{
				SetSelectedItems(filterObj.CountryList);
			}

			if (filterObj?.TypesOfClaims1?.Count > 0)
			{
				SetSelectedItems(filterObj.TypesOfClaims1);
			}

			if (filterObj?.FlaggedOptions?.Count > 0)
			{
				SetSelectedItems(filterObj.FlaggedOptions);
			}

			if (filterObj?.DateRangeOptions?.Count > 0)
			{
				SetSelectedItems(filterObj.DateRangeOptions);
			}
		}

		/// <summary>
		/// Matching is by display name alone, across all groups, so a saved name selects every
		/// non-header row with that exact text; a saved name that no longer appears is ignored.
		/// </summary>
		private void SetSelectedItems(List<string> savedItems)
		{
			foreach (var savedItem in savedItems)
			{
				foreach (var item in claimFilterList)
				{
					if (!item.IsHeader && item.Name.Equals(savedItem))
					{
						item.IsSelected = true;
					}
				}
			}
		}


		private void setupUIReferences(Android.Views.View view){
			filterRecyclerView = (RecyclerView)view.FindViewById(Resource.Id.filterRecyclerView);
			var layoutManager = new LinearLayoutManager(Activity);
			filterRecyclerView.SetLayoutManager(layoutManager);
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			// The done entry uses an action view, so its taps reach OnClick through this listener
			// rather than OnOptionsItemSelected.
			inflater.Inflate(Resource.Menu.menu_done, menu);
			var menuItem = menu.FindItem(Resource.Id.done);
			menuItem.ActionView.SetOnClickListener(this);
		}

		public void OnClick(Android.Views.View v)
		{
			// v is the clicked action view; only the doneButton id saves and closes.
			if (v.Id == Resource.Id.doneButton)
			{
				UpdateFilterObj();
				var filterObjectString = JsonConvert.SerializeObject(filterObj);
				Intent returnIntent = ((Activity)activity).Intent;
				// Clear removes every key in this preferences file before writing, and Commit
				// writes synchronously, so the value is stored before Finish runs.
				ISharedPreferencesEditor editor = Application.Context.GetSharedPreferences("FILTER_OREDR_PREFERENCES", FileCreationMode.Private).Edit();
				editor.Clear();
				editor.PutString("filterObjectString", filterObjectString);
				editor.Commit();


				((Activity)activity).SetResult(Result.Ok, returnIntent);
				((Activity)activity).Finish();
			}
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Any menu item other than done acts as a back press.
			if (item.ItemId != Resource.Id.done)
			{
				((Activity)activity).OnBackPressed();
			}

			return base.OnOptionsItemSelected(item);
		}

		private void UpdateFilterObj()
		{
			filterObj = new ClaimsFilter();
			// IsAllSelected mirrors row 0; an empty list gives false.
			filterObj.IsAllSelected = claimFilterList?.Count > 0 && claimFilterList[0].IsSelected;

			List<string> memberNames = GetListItems((int)ClaimsFilter.ClaimFilterTypes.FamilyMember);
			List<string> countryList = GetListItems((int)ClaimsFilter.ClaimFilterTypes.CountryOfService);
			List<string> typesOfClaims = GetListItems((int)ClaimsFilter.ClaimFilterTypes.ServiceType);
			List<string> flaggedMarkedAsPaidOptions = GetListItems((int)ClaimsFilter.ClaimFilterTypes.FlaggedOptions);
			List<string> dateRangeOptions = GetListItems((int)ClaimsFilter.ClaimFilterTypes.DateRange);

			// The Contains checks drop repeated names; for example, two members both named "A" are
			// saved once.
			foreach (var member in memberNames)
			{
				if (!filterObj.MemberNames.Contains(member))
				{
					filterObj.addMemberNames(member);
				}
			}

			foreach (var country in countryList)
			{
				if (!filterObj.CountryList.Contains(country))
				{
					filterObj.addCountry(country);
				}
			}

			foreach (var claim in typesOfClaims)
			{
				if (!filterObj.TypesOfClaims1.Contains(claim))
				{
					filterObj.addClaim(claim);
				}
			}

			foreach (var option in flaggedMarkedAsPaidOptions)
			{
				if (!filterObj.FlaggedOptions.Contains(option))
				{
					filterObj.addFlaggedOption(option);
				}
			}

			foreach (var range in dateRangeOptions)
			{
				if (!filterObj.DateRangeOptions.Contains(range))
				{
					filterObj.addDateRange(range);
				}
			}
		}

		/// <summary>
		/// Returns the names of selected non-header rows of one group, in list order; the result is
		/// empty if none are selected or claimFilterList is null.
		/// </summary>
		private List<string> GetListItems(int groupType)
		{
			List<string> selectedItemsList = new List<string>();

			if (claimFilterList != null)
			{
				foreach (var item in claimFilterList)
				{
					if (!item.IsHeader && item.GroupType == groupType && item.IsSelected)
					{
						selectedItemsList.Add(item.Name);
					}
				}
			}

			return selectedItemsList;
		}

		void OnItemClick(object sender, int position)
		{
			// position indexes claimFilterList directly, which relies on the adapter showing this
			// list in the same order.
			var selectedFilterItem = claimFilterList[position];

			if (selectedFilterItem.GroupType == 0)
			{
				// The All row is itself a non-header row, so this flips it together with every
				// item.
				SetSelctionOfAllItems(!selectedFilterItem.IsSelected);
			}
			else
			{
				if (selectedFilterItem.IsSelected)
				{
					selectedFilterItem.IsSelected = false;
					// Deselecting any item also clears All; selecting the last unselected item
					// does not set All again.
					claimFilterList[0].IsSelected = false;
				}
				else
				{
					selectedFilterItem.IsSelected = true;
				}
			}

			adapter.NotifyDataSetChanged();
		}

		private void SetSelctionOfAllItems(bool selected)
		{
			foreach (var item in claimFilterList)
			{
				if (!item.IsHeader)
				{
					item.IsSelected = selected;
				}
			}
		}
	}
}
