/*
 * Runs a provider search screen that shows results as Google Maps markers and as a paged
 * RecyclerView list. A search starts from a GPS fix, a typed address, the location-prompt dialog,
 * the current map center or a filter result. Each of those paths ends in getProvidersData, which
 * fetches a page through the pharmacy or provider service, applies the current
 * ProviderSearchFilter locally, and redraws the list, the markers and the count message. Camera,
 * marker, map-click and pagination callbacks all read and change shared state: the user and
 * map-center locations, the zoom-derived radius, the full and filtered result lists, and the
 * marker grouping dictionary. Service calls use cancellation sources that OnStop cancels. Between
 * uiNonAccessible and uiAccessible a loading dialog is shown and the view is dimmed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Gms.Common;
using Android.Gms.Gcm;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Support.V7.Widget;
using Com.Adobe.Mobile;
using CrossCarrier.Adobe;
using CrossCarrier.Model;
using Android.Content;
using CrossCarrier.Services;
using System.Net.Http;
using CrossCarrier.Localizations;
using CrossCarrier.Exceptions;
using Android.Content.PM;
using CrossCarrier.Utilities;
using CrossCarrier.Model.Configuration;
using Environment = Android.OS.Environment;
using GoogleApiAvailability = Android.Gms.Common.GoogleApiAvailability;
using Android.Runtime;
using CrossCarrier.DataHolder;
using Android.Views.Animations;
using XamSvg;
using Path = System.IO.Path;
using Color = Android.Graphics.Color;
using File = System.IO.File;
using Android.Graphics.Drawables;
using Android.Support.V7.Widget.Helper;
using Android.Text;
using Android.Text.Method;
using Android.Text.Util;

namespace CrossCarrier.Droid
{
	//Class used to implement Interfaces used for Map Click events with listeners
	public class FindCareFragment: Fragment,OnSearchItemClickListener,View.IOnClickListener,UserLocationChangeListener, GoogleMap.IOnCameraChangeListener, IOnMapReadyCallback, 
    GoogleMap.IOnMarkerClickListener, GoogleMap.IInfoWindowAdapter, GoogleMap.IOnInfoWindowClickListener, View.IOnTouchListener, GoogleMap.IOnMapClickListener, Android.Content.IDialogInterfaceOnClickListener,OnLastItemReachListener
	{
		/// <summary>
		/// Radius passed to the services. It starts at 5 and becomes 10 for places searches that
		/// are not Ixmelia searches (OnCreateView, MyLocationButton_Click). After that it follows
		/// the map zoom through zoomToRadius in OnCameraChange, and repositionCamera turns it back
		/// into a zoom with radiusToZoom.
		/// </summary>
		private int searchRadius = 5;
		private string searchingLoadingMessage = Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_SearchingForProviders");
		/// <summary>
		/// Copied into every new FindCareAdapter. It changes only when a filter result comes back
		/// on an international search, where it is set to the inverse of the filter's miles choice.
		/// </summary>
		private bool distanceInKM = true;
		/// <summary>
		/// REQUEST_LOCATION is matched both as a permission request code and as an activity result
		/// code. The filter and pharmacy codes are matched only in OnActivityResult, and the
		/// storage code only in OnRequestPermissionsResult.
		/// </summary>
		private const int REQUEST_LOCATION = 0;
		private const int find_filter_result_code = 1;
		private const int select_pharmacy_result_code = 2;
		private const int REQUEST_WRITE_EXTERNALSTORAGE = 3;
		/// <summary>
		/// Holds the most recent loading dialog created by uiNonAccessible; DismissDialog closes it
		/// and OnDestroy clears it.
		/// </summary>
		AlertDialog loadingIndicatorDialog;
		/// <summary>
		/// The user's own position, from GPS or from a typed address in the location prompt.
		/// MyLocationButton_Click recenters on it, and OnCameraChange falls back to it when the
		/// camera target reads (0,0).
		/// </summary>
		Android.Locations.Location userLocation;

		/// <summary>
		/// Center used for every search and for paging. OnCameraChange updates it in place as the
		/// map moves, and SearchEditText_EditorAction overwrites its coordinates with the geocoded
		/// typed address.
		/// </summary>
		Android.Locations.Location mapCenterLocation;
		Android.Locations.Address searchAddress;
		Android.Gms.Maps.Model.LatLng userLatLng;
		Android.Gms.Maps.Model.LatLng mapCenterLatLng;
		CameraPosition newCameraPosition;

		/// <summary>
		/// True only until the first OnPause or filter result. It lets OnStart run the permission,
		/// GPS and loading sequence on the first start and skip it on later ones.
		/// </summary>
		private bool getInitialData = true;
		/// <summary>
		/// dataList keeps the unfiltered service results and is handed to the filter screen.
		/// filteredDataList is what the list, the markers, the info window and the count message
		/// show; it is null after a failed call.
		/// </summary>
		List<ProviderSearch> dataList = new List<ProviderSearch> ();
		List<ProviderSearch> filteredDataList = new List<ProviderSearch> ();
		/// <summary>
		/// Groups providers by the string form of their LatLng, so several providers at one
		/// coordinate share a key. updateMapView, OnMarkerClick and OnMapClick all rely on this
		/// same key format.
		/// </summary>
		Dictionary<string, List<ProviderSearch>> dataByLocationDictionary = new Dictionary<string, List<ProviderSearch>> ();


		/// <summary>
		/// Index into filteredDataList of the provider whose info window GetInfoContents last
		/// built; OnInfoWindowClick uses it to open directions.
		/// </summary>
		int clickedMarkerObjectPosition;
		LocationUtilities locationUtilities;

		private FindCareActivity activity;

		private View mainView;
		EditText enterAddressEditText;

		RecyclerView recyclerView;
		RecyclerView.LayoutManager  layoutManager;
		FindCareAdapter adapter;

		Button searchThisAreaButton;
		ImageButton myLocationButton;
		EditText searchEditText;
		Button clearButton;
		TextView numberMessage;
		ProgressBar loadingBar;
		RelativeLayout searchRL;

		private ProviderSearchFilter filterObject;

		GoogleMap mMap;
		MapFragment mapFragment;


		IProviderSearchService providerSearchSvc;
		IPharmacySearchService pharmacySearchSvc;
		/// <summary>
		/// Replaced by each getProvidersFromService call and cancelled in OnStop. A response that
		/// arrives after cancellation is dropped, and an empty list is returned instead.
		/// </summary>
		CancellationTokenSource CTS;
		CancellationTokenSource DetailsCTS;
		/// <summary>
		/// Tracks the paging offset and whether more results exist. getProvidersData resets the
		/// offset, onLastItem advances it, and every service response updates noMoreResults.
		/// </summary>
		ProviderSearchPager paginationObject;
		/// <summary>
		/// The last alert built by the no-results, location-not-found or location-prompt paths;
		/// OnPause and OnDestroy dismiss it.
		/// </summary>
		Dialog dialog;

		/// <summary>
		/// Set once a map refresh has a user position to mark. It switches the no-results popup to
		/// the map-specific message.
		/// </summary>
		public bool screenHasMap = false;

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			SetHasOptionsMenu (true);

			// The fragment casts its host to FindCareActivity and reads screen type, title and
			// flags from it throughout.
			activity = (FindCareActivity)Activity;

			pharmacySearchSvc = App.Resolve<IPharmacySearchService> ();
			providerSearchSvc = App.Resolve<IProviderSearchService> ();

			// The pager is built with 100 and the screen type. Its offSet and limit are passed to
			// GetProviders, and its noMoreResults flag controls onLastItem.
			paginationObject = new ProviderSearchPager (100, activity.screenType);
		}

		public override void OnStart ()
		{
			base.OnStart ();
			// On the first start only: with no location permission, the permission request is sent
			// and the method stops. If location services are off, the GPS settings prompt is
			// shown. Otherwise the loading dialog is shown until OnLocationUpdate delivers a fix.
			if (getInitialData) {
				if (!locationUtilities.HasLocationPermission ()) {
					locationUtilities.RequestLocationPermission ();
					return;
				} else if (!locationUtilities.isLocationServicesEnabled ()) {
					locationUtilities.RequestGPSSettings ();
					return;
				} else {
					uiNonAccessible (searchingLoadingMessage);
				}
			}

		}

		public override void OnStop ()
		{
			base.OnStop ();
			// Cancelling here makes any awaiting search or details call see
			// IsCancellationRequested and return without touching the UI.
			if (CTS != null) {
				CTS.Cancel ();
			}
			if (DetailsCTS != null) {
				DetailsCTS.Cancel ();
			}
		}

		public override void OnPause ()
		{
			try {
                if (dialog != null)
                {
                    dialog.Dismiss();
                }
				// Clearing the flag stops OnStart from repeating the initial location sequence
				// when the screen comes back.
				getInitialData = false;
			} catch (Exception) {
			} finally {
				base.OnPause ();
			}
		}

		public override void OnDestroy ()
		{
			try {
                // Dismiss errors are swallowed so that base.OnDestroy in the finally block still
                // runs.
                DismissDialog();
				loadingIndicatorDialog = null;
                if (dialog != null)
                {
                    dialog.Dismiss();
                }
			} catch (ObjectDisposedException) {
				
			} catch (Exception) {
				
			} finally {
				base.OnDestroy ();
			}
		}

		public override void OnResume ()
		{
			base.OnResume ();
			String searchSignature = ProviderSearchUtilities.GetFeatureAnalyticsSignature (activity.screenType);
			String searchLevel0 = null; 
			String searchLevel1 = null; 
			String searchLevel2 = null; 
			try
			{
				// The feature signature is split on its fixed prefix, and the remainder is split
				// on colons. For example, a remainder "pharmacy:retail" gives level0 "pharmacy"
				// and level1 "retail". A signature without the prefix, or with four or more parts,
				// leaves all levels null.
				String[] temp = Regex.Split(searchSignature, "dordedex:health4me:search:"); //scrappy until better search sequence is defined
				if (temp != null && temp.Length > 1)
				{
					temp = Regex.Split(temp[1], ":");
					if (temp != null && temp.Length >= 1)
					{
						if (temp.Length == 1)
						{
							searchLevel0 = temp[0];
						}
						else if (temp.Length == 2)
						{
							searchLevel0 = temp[0];
							searchLevel1 = temp[1];
						}
						else if (temp.Length == 3)
						{
							searchLevel0 = temp[0];
							searchLevel1 = temp[1];
							searchLevel2 = temp[2];
						}
					}
				}
			}
			catch (Exception) 
			{ 
			}


            // A page-view state is tracked on every resume, even when the level parsing failed and
            // the levels are null.
            Com.Adobe.Mobile.Analytics.TrackState(searchSignature,AdobeAnalyticsHelper.TrackStateWithSiteSectionsOnly(true, searchSignature, searchLevel0, searchLevel1, searchLevel2));
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate (Resource.Layout.findcare_layout_new, container, false);
			mainView = view;

			// LocationUtilities gets this fragment as its listener, so location fixes come back
			// through OnLocationUpdate.
			locationUtilities = new LocationUtilities (activity, this);

			//Resources UI instances
			SetupUIReferences (view);

			//Layout adjustment based on content
			SetupUILayout ();

			//NUI and pre-inflated screens pre-functions
			SetupUIConstants ();

			//Property specifice to smartphone UI version
			if (ProviderSearchUtilities.IsPlacesSearch (activity.screenType) && !ProviderSearchUtilities.IsIxmeliaSearch(activity.screenType)) {
				// Same radius default that MyLocationButton_Click restores, so both start points
				// search the same area.
				searchRadius = 10;
			}

			return view;
		}

		//Immediately following the OnResume() lifecycle, the provider search object will be prepared to have the adapters,
		//listeners, and other constructs be applied to its use in the front-end
		public void OnLocationUpdate (Android.Locations.Location location)
		{
			// A null fix only restores the UI. A real fix stops location updates by disconnecting
			// the client before the search, so only one search runs per fix.
			if (location != null) {
				locationUtilities.disconnectGoogleApiClient ();
				useGPSLocation (location);
			} else {
				uiAccessible ();
			}
		}

		private void updateListView (List<ProviderSearch> findCareDataList, bool noMoreResults)
		{
			// A null list removes the adapter, leaving the list empty after a failed call.
			if (findCareDataList == null) {

				recyclerView.SetAdapter (null);

				return;
			}

			// A new adapter is built on every refresh, with this fragment as both item-click and
			// last-item listener, so paging and detail navigation come back here.
			adapter = new FindCareAdapter (activity, findCareDataList, activity.screenType, this, noMoreResults,this );
			adapter.distanceInKM = distanceInKM;

			//Assign the adapter and layout manager for the card usage
			recyclerView.SetLayoutManager (layoutManager);
			recyclerView.SetAdapter (adapter);
		}

		private void updateProviderCountMessage (List<ProviderSearch> findCareDataList)
		{
			try {

				// Null means the service call failed. Otherwise the text is the count followed by
				// a phrase chosen by user type or screen type.
				if (findCareDataList == null) {
					numberMessage.Text = Localizations.Localization.SharedLocalization.GetString ("Common_ServiceDownMessage");
				} else if (Configuration.SharedConfiguration.IsCandSUser()) {
					numberMessage.Text = findCareDataList.Count.ToString () + " " + Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_NetworkProvidersFound");
				} else {
					// grab title and check that it must end with S//
					string title = Activity.Title;
					char c = title [title.Length - 1];
					if (!c.Equals ('s')) {
						if (c.Equals ('y')) {
							title = title.Substring (0, title.Length - 1) + "ies";
						} else {
							title += "s";
						}
					}

					// On the pharmacy list, an active CCA filter switches to the clinic wording.
					// The other screen types each map to their own localized suffix.
					if(activity.screenType == ProviderSearchNode.PHARMACY_PHARMACY_LIST) {
						if (filterObject != null && filterObject.IsCCAFilterOn() ) {
							numberMessage.Text = findCareDataList.Count.ToString () +
							" " + Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_ConvenienceCareAdvantageClinics") + " " +
							Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_FoundNearLocation");
						} else {
							numberMessage.Text = findCareDataList.Count.ToString () +
							" " + Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_PharmaciesFoundNearYourLocation");
						}
					} else if (activity.screenType == ProviderSearchNode.URGENTCARE_CORPORATE_SERVICE) {
						numberMessage.Text = findCareDataList.Count.ToString () +
						" " + Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_UrgentCareNearLocation");
					} else if (activity.screenType == ProviderSearchNode.QUICKCARE_CENTER_LIST) {
						numberMessage.Text = findCareDataList.Count.ToString () +
						" " + Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_QuickCareNearLocation");
					} else if (activity.screenType == ProviderSearchNode.CONVENCARE_CENTER_LIST) {
						numberMessage.Text = findCareDataList.Count.ToString () +
						" " + Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_ConvenienceCareNearLocation");
					} else if (activity.screenType == ProviderSearchNode.GET_PLACES_FACILITIES) {
						numberMessage.Text = findCareDataList.Count.ToString () +
						" " + Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_FacilitiesNearLocation");
					} else if (activity.screenType == ProviderSearchNode.GET_PLACES_PROVIDERS) {
						numberMessage.Text = findCareDataList.Count.ToString () +
						" " + Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_ProvidersNearLocation");
					} else if (activity.screenType == ProviderSearchNode.IXMELIA_SEARCH_HCBS_PROVIDERS) {
						numberMessage.Text = findCareDataList.Count.ToString () +
						" " + Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_HCBSProviders");
					} else if (activity.screenType == ProviderSearchNode.PLACES_LAB) {
						numberMessage.Text = findCareDataList.Count.ToString () +
						" " + Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_ProvidersNearLocation");
					} else if (activity.screenType == ProviderSearchNode.PLACES_RADIOLOGY) {
						numberMessage.Text = findCareDataList.Count.ToString () +
						" " + Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_ProvidersNearLocation");
					} else if (activity.screenType == ProviderSearchNode.PLACES_RADIOLOGY_FACILITIES || activity.screenType == ProviderSearchNode.PLACES_LAB_FACILITIES) {
						// Radiology and lab facility screens share one message built from two
						// localized pieces.
						numberMessage.Text = findCareDataList.Count.ToString () +
						" " + Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_InNetworkDentalProviders") + " " +
						Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_FoundNearLocation");
					} else {
						numberMessage.Text = findCareDataList.Count.ToString () +
						" " + Localizations.Localization.SharedLocalization.GetString ("Dashboard_CoverageInNetwork") + 
						" " + title + " " +
						Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_FoundNearLocation");
					}
				}
			} catch (NullReferenceException) {
				// A null title or other null member falls back to the service-down text instead of
				// crashing.
				numberMessage.Text = Localizations.Localization.SharedLocalization.GetString ("Common_ServiceDownMessage");
			}
		}

		private async void updateMapView (List<ProviderSearch> findCareDataList)
		{
			// A failed call (null list) removes every marker and stops.
			if (findCareDataList == null) {
				if (mMap != null) {
					mMap.Clear ();
				}


				return;
			}


			if (mMap != null) {

				mMap.Clear ();

				// The user-position marker is added only when a user position exists, and that
				// also marks the screen as having a map.
				if (userLatLng != null) {
					screenHasMap = true;
					// Display reverse geocoded background marker for current location search
					Android.Locations.Location location = new Android.Locations.Location ("");
					location.Latitude = userLatLng.Latitude;
					location.Longitude = userLatLng.Longitude;


					string street = "";
					string zipCode = "";
					string city = "";
					string state = "";

					Android.Locations.Address address = latlongToAddress (location);
                    // Reverse geocoding is tried up to six times (one call plus five retries)
                    // because the geocoder can return nothing on early attempts.
                    int count = 0;
					while(address == null && count < 5)
                    {
                        count++;
                        address = latlongToAddress(location);
                    }
					if (address != null) {
						if (address.PostalCode != null) {
							zipCode = address.PostalCode;
						}
						if (address.Locality != null) {
							city = address.Locality;
						}
						if (address.AdminArea != null) {
							state = address.AdminArea;
						}
						if (address.Thoroughfare != null) {
							street = address.Thoroughfare;
						}

					}

					MarkerOptions markerOptions = new MarkerOptions();
					markerOptions.SetPosition (userLatLng);
					// The address title is used only when street, city, state and zip are all
					// present; otherwise the title is empty. An empty title makes OnMarkerClick
					// ignore this marker.
					if (!string.IsNullOrEmpty (street) && !string.IsNullOrEmpty (city) && !string.IsNullOrEmpty (state) && !string.IsNullOrEmpty (zipCode)) {
						markerOptions.SetTitle (street + ", " + city + ", " + state + ", " + zipCode);
					} else {
						markerOptions.SetTitle ("");
					}

					// Hue 240 is the blue default marker in Google Maps, which sets the user
					// marker apart from the provider drawables.
					markerOptions.SetIcon (BitmapDescriptorFactory.DefaultMarker (240));
					mMap.AddMarker (markerOptions);
				}

				//Prepare single marker per address group for stacking multiple locations together in a single marker
				dataByLocationDictionary = new Dictionary<string, List<ProviderSearch>> ();
				// First pass: builds the grouping dictionary. Only each provider's first location
				// is used.
				foreach (ProviderSearch genericObj in findCareDataList) {
					List<ProviderSearch> locationList = new List<ProviderSearch> ();

					double lat = Convert.ToDouble (genericObj.locations [0].addressInfo.latitude);
					double lng = Convert.ToDouble (genericObj.locations [0].addressInfo.longitude);

					// A provider with a zero latitude or longitude is geocoded from its full
					// address. The coordinates found are written back into the provider so the
					// second pass, the info window and the details screen all see the same point.
					// If geocoding fails, the zero coordinate stays and becomes the key.
					if (lat == 0 || lng == 0) {
						string geocodeString = genericObj.locations [0].addressInfo.ToAddress ().GetCompleteAddressDisplay ();
						Android.Locations.Location providerLocation = await GeocodeAddress (geocodeString);
						if (providerLocation != null) {
							lat = (double)providerLocation.Latitude;
							lng = (double)providerLocation.Longitude;

							//update data list with found lat long to stay consistent across map and list view (infowindow and details view)
							genericObj.locations [0].addressInfo.latitude = lat.ToString ();
							genericObj.locations [0].addressInfo.longitude = lng.ToString ();
						}
					}

					LatLng latlong = new LatLng (lat , lng);

					// Keys come from LatLng.ToString, so two providers group together only when
					// their coordinates print identically.
					string latLongKeyString = latlong.ToString ();
					if (dataByLocationDictionary.ContainsKey (latLongKeyString)) {
						locationList = dataByLocationDictionary [latLongKeyString];
						locationList.Add (genericObj);
						dataByLocationDictionary [latLongKeyString] = locationList;
					} else {
						locationList.Add (genericObj);
						dataByLocationDictionary.Add (latLongKeyString, locationList);
					}
				}


				//Create marker based on the prepped data list
				foreach (ProviderSearch genericObj in findCareDataList) {
					// Second pass: adds one marker per provider, re-reading the coordinates that
					// may have been written back above so that the key matches the dictionary.
					// Providers sharing a key each get a marker with the stacked icon at the same
					// spot.
					LatLng position = new LatLng (Convert.ToDouble (genericObj.locations [0].addressInfo.latitude), Convert.ToDouble (genericObj.locations [0].addressInfo.longitude));
					string latLongString = position.ToString ();

					if (position != null) {
						// A group of one gets the single-provider icon, and larger groups get the
						// multiple-doctors icon; OnMarkerClick shows the whole group.
						if (dataByLocationDictionary.ContainsKey (latLongString) && dataByLocationDictionary [latLongString].Count == 1) {
							MarkerOptions markerOptions = new MarkerOptions ();
							markerOptions.SetPosition (position);
							markerOptions.SetTitle (genericObj.GetName (activity.screenType));
							markerOptions.SetIcon (BitmapDescriptorFactory.FromResource (Resource.Drawable.Marker));
							mMap.AddMarker (markerOptions);

						} else if (dataByLocationDictionary.ContainsKey (latLongString) && dataByLocationDictionary [latLongString].Count > 1) {
							MarkerOptions markerOptions = new MarkerOptions ();
							markerOptions.SetPosition (position);
							markerOptions.SetTitle (genericObj.GetName (activity.screenType));
							markerOptions.SetIcon (BitmapDescriptorFactory.FromResource (Resource.Drawable.MultipleDoctorsMarker));
							mMap.AddMarker (markerOptions);
						}
					}


				}

			}
		}

		private void repositionCamera ()
		{
			if (mMap != null) {
				// The camera goes to the current center at the zoom that matches searchRadius. For
				// example, radius 5 gives zoom 14 − log2(5) ≈ 11.68, and radius 10 gives ≈ 10.68.
				newCameraPosition = new CameraPosition.Builder ().Target (mapCenterLatLng).Zoom (radiusToZoom (searchRadius)).Build ();
				CameraUpdate cu = CameraUpdateFactory.NewCameraPosition (newCameraPosition);
				mMap.AnimateCamera (cu);
				mMap.MoveCamera (cu);
			}

		}

		public void addAdobeTagging (bool isUserLogin, string pageName, string[] searchLevel, string lat, string longt, string radius,
									 string state, string city, string zipcode, string resultCount, 
			string errorCode, string errorType, string isError, string searchType, string searchText)
		{
			// searchLevel is the result of splitting the feature signature on its fixed prefix, so
			// index 1 holds the colon-separated levels. An array of one element or fewer means the
			// prefix was missing, and nothing is tracked.
			if (searchLevel != null && searchLevel.Length > 1) {
				searchLevel = Regex.Split (searchLevel [1], ":");
				// Each level is title-cased with the current culture and chained with ">>". For
				// example, "pharmacy:retail:clinic" yields "Pharmacy", "Pharmacy>>Retail" and
				// "Pharmacy>>Retail>>Clinic".
				if (searchLevel.Length == 3) {
					searchLevel [0] = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase (searchLevel [0]);
					searchLevel [1] = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase (searchLevel [1]);
					searchLevel [2] = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase (searchLevel [2]);

					Com.Adobe.Mobile.Analytics.TrackState ("dordedex:health4me:provider search:search results",
						AdobeAnalyticsHelper.CreateActionAnalyticsProviderSearchResults (isUserLogin,
							pageName, searchLevel [0], searchLevel [0] + ">>" + searchLevel [1],
							searchLevel [0] + ">>" + searchLevel [1] + ">>" + searchLevel [2], lat, longt, radius,
							zipcode, city, state, errorCode, errorType, isError, resultCount, searchType, searchText));
					return;
				} else if (searchLevel.Length == 2) {
					searchLevel [0] = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase (searchLevel [0]);
					searchLevel [1] = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase (searchLevel [1]);

					Com.Adobe.Mobile.Analytics.TrackState ("dordedex:health4me:provider search:search results",
						AdobeAnalyticsHelper.CreateActionAnalyticsProviderSearchResults (isUserLogin,
							pageName, searchLevel [0], searchLevel [0] + ">>" + searchLevel [1], "",
							lat, longt, radius, zipcode, city, state, errorCode, errorType, isError, resultCount, searchType, searchText));
					return;
				} else {
					searchLevel [0] = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase (searchLevel [0]);

					Com.Adobe.Mobile.Analytics.TrackState ("dordedex:health4me:provider search:search results",
						AdobeAnalyticsHelper.CreateActionAnalyticsProviderSearchResults (isUserLogin, pageName,
							searchLevel [0], "", "", lat, longt, radius, zipcode, city, state, errorCode, errorType, isError, resultCount,
							searchType, searchText));
					return;
				}
			}
		}

		public async Task<List<ProviderSearch>> getProvidersFromService (double lat, double longitude, int radius)
		{
			// Result contract: a list of providers on success. It is empty when the call was
			// cancelled, when the product code or screen-type text is empty, or when the location
			// was not recognised (an alert is shown). It is null after any other service error;
			// callers treat null as service failure.
			List<ProviderSearch> dataGenericList = new List<ProviderSearch> ();

			//  Legacy Dorlezo and ia qhp members should use their location based on geotagging instead of their home address.
			// users who see the Find Quality Care button, should not have their user object updated with their location and should use the GeoLocation information to filter their search
			ProviderSearchLocationFilter locationFilterObject;
			// Legacy Dorlezo and IA QHP users send city, state and zip derived from the searched
			// coordinates. Every other user sends only coordinates and radius.
			if(Configuration.SharedConfiguration.IsLegacyDorlezoUser() || Configuration.SharedConfiguration.IsIAQHPUser()) 
			{
				Android.Locations.Location location = new Android.Locations.Location ("");
				location.Latitude = lat;
				location.Longitude = longitude;

				Android.Locations.Address mapCenterAdress = latlongToAddress (location);

				string zip = "";
				string cityArg = "";
				string state = "";
				// Up to five retries after the first reverse-geocode attempt. If all fail, the
				// address from the user's profile is used instead.
				for(int i = 0; mapCenterAdress == null && i<5; i++) //Attempt to get the address if location service fails at first attempt
					mapCenterAdress = latlongToAddress (location);
				
				if (mapCenterAdress != null) 
				{
					if (mapCenterAdress.PostalCode != null) {
						zip = mapCenterAdress.PostalCode;
					}
					if (mapCenterAdress.Locality != null) {
						cityArg = mapCenterAdress.Locality;
					}
					if (mapCenterAdress.AdminArea != null) {
						state = mapCenterAdress.AdminArea;
					}
				} else {
					zip = Configuration.SharedConfiguration.User.Address.Zipcode;
					cityArg = Configuration.SharedConfiguration.User.Address.City;
					state = Configuration.SharedConfiguration.User.Address.State;
				};

				locationFilterObject = new ProviderSearchLocationFilter(lat,longitude, radius, cityArg, state, zip);
			}
			else
			{ //In Network user has no geolocation data polling
				locationFilterObject = new ProviderSearchLocationFilter(lat,longitude, radius);
			};
				

            // A fresh token source per call, stored in the field so that OnStop can cancel
            // whichever call is in flight.
            CTS = null;
			CTS = new CancellationTokenSource();
			if (activity.screenType == ProviderSearchNode.PHARMACY_PHARMACY_LIST) {
				if (filterObject == null && Configuration.SharedConfiguration.IsGEUser() && activity.ccaPharmacyFilterSelected) {
					filterObject = await SetupFilterObject ();
					filterObject.SetCCAFilterOn ();
				} else if (filterObject == null && (Configuration.SharedConfiguration.IsEandIUser() || Configuration.SharedConfiguration.IsMedicineCabinetOn()))  {
					filterObject = await SetupFilterObject ();
					filterObject.SetInNetworkTrue();
				}

				// Pharmacies ignore the pager and are fetched by location, radius and filter only.
				ServiceResponse<ProviderSearchResponse> pharmacies = await pharmacySearchSvc.GetFilteredPharmaciesNearLocationAPI (lat, longitude, radius, filterObject, CTS.Token);
				// After cancellation the response is neither read nor tracked, and the empty list
				// is returned.
				if (CTS.IsCancellationRequested) {
					return dataGenericList;
				} else {

					string[] searchLevels = Regex.Split (
						ProviderSearchUtilities.GetFeatureAnalyticsSignature (activity.screenType), "dordedex:health4me:search:");

					// The OnSuccess, OnInvalidSession and OnError handlers are chained on the
					// response, and the one matching its outcome sets dataGenericList before it is
					// returned below.
					pharmacies.OnSuccess(response => {
						dataGenericList = response.providers;
						// The pager learns from the response whether another page exists; Ixmelia
						// searches are always treated as single-page.
						paginationObject.noMoreResults = !response.hasMoreResults;

						if (ProviderSearchUtilities.IsIxmeliaSearch (activity.screenType))
						{
							paginationObject.noMoreResults = true;
						}

						// An existing adapter is updated in place so that its end-of-list row
						// reflects the new paging state before the list is rebuilt.
						if (adapter != null){
							adapter.noMoreResults = paginationObject.noMoreResults;
							adapter.NotifyDataSetChanged ();
						}
						if (activity.screenType == ProviderSearchNode.PHARMACY_PHARMACY_LIST) {


							addAdobeTagging (true, "dordedex:health4me:provider search:search results", searchLevels,
								lat.ToString (), longitude.ToString (), radius.ToString (), "","", "",
								dataGenericList.Count.ToString (), "Success", "", "false", "internal search", searchEditText.Text.Trim());

						} else {
							string state = "";
							string city = "";
							string zipcode = "";
							if (locationFilterObject != null) {
								if (locationFilterObject.ZipCode != null) {
									zipcode = locationFilterObject.ZipCode.ToString ();
								}
								if (locationFilterObject.State != null) {
									state = locationFilterObject.State.ToString ();
								}
								if (locationFilterObject.City != null) {
									city = locationFilterObject.City.ToString ();
								}
							}

							addAdobeTagging (true, "dordedex:health4me:provider search:search results", searchLevels,
								lat.ToString (), longitude.ToString (), radius.ToString (), 
								state, city, zipcode,
								dataGenericList.Count.ToString (), "", "", "false", "internal search", searchEditText.Text.Trim());
						}
					}).OnInvalidSession (() => {
						MainApp.Me.HandleSessionExpired (activity);
					}).OnError (ex => {

						// Any error ends paging. An unknown location keeps the (empty) list and
						// shows the location alert; other errors return null, so the caller shows
						// the service-down popup.
						paginationObject.noMoreResults = true;

						if (ex is UnknownLocationException) {

							locationNotFoundAlert ();

						} else {
							dataGenericList = null;
						}

						if (activity.screenType == ProviderSearchNode.PHARMACY_PHARMACY_LIST) {


							addAdobeTagging (true, "dordedex:health4me:provider search:search results", searchLevels,
								lat.ToString (), longitude.ToString (), radius.ToString (), "", "", "",
								"Zero", pharmacies.Status.ToString (), Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_LocationNotFound"), "true",
								"internal search", searchEditText.Text.Trim());

						} else {
							string state = "";
							string city = "";
							string zipcode = "";
							if (locationFilterObject != null) {
								if (locationFilterObject.ZipCode != null) {
									zipcode = locationFilterObject.ZipCode.ToString ();
								}
								if (locationFilterObject.State != null) {
									state = locationFilterObject.State.ToString ();
								}
								if (locationFilterObject.City != null) {
									city = locationFilterObject.City.ToString ();
								}
							}

							addAdobeTagging (true, "dordedex:health4me:provider search:search results", searchLevels,
								lat.ToString (), longitude.ToString (), radius.ToString (), 
								state, city, zipcode,
								"Zero", pharmacies.Status.ToString (), Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_LocationNotFound"), "true",
								"Internal Search", searchEditText.Text.Trim());
						}

					});
				}
				return dataGenericList;
			} else {
				string contextForService = activity.screenTitle;
				// For search-by-name screens with no filter yet, a filter is created from the
				// activity's screen title so that the service searches by that name.
				if(filterObject == null && activity.searchByName && !string.IsNullOrEmpty(contextForService)) {
					filterObject = new ProviderSearchFilter();
					filterObject.SetSearchByNameQuery(contextForService, activity.screenType);
				}

				// Dental screens use the user's dental network instead of the configured product
				// code. A missing network yields null, which the check below treats like an empty
				// code.
				string productCode = Configuration.SharedConfiguration.GetProductCode ();

				if (ProviderSearchUtilities.IsDentalSearch (activity.screenType)) {

					productCode = Configuration.SharedConfiguration.User?.DentalNetwork;
				}

				// The "is string" test is false for null, so a null or empty product code skips
				// the service and returns an empty list.
				if (productCode is System.String && !productCode.Equals ("")) {

					string providerNodeTest = activity.screenType.ToString ();

					if (providerNodeTest is System.String && !providerNodeTest.Equals ("")) {

						//Prepare the service call result container for resolution
						ServiceResponse<ProviderSearchResponse> FindCareServiceCallResult = await providerSearchSvc.GetProviders (activity.screenType, locationFilterObject, paginationObject.offSet, paginationObject.limit, filterObject, CTS.Token);
						if (CTS.IsCancellationRequested) {
							return dataGenericList;
						} else {
							
							string[] searchLevels = Regex.Split (
								ProviderSearchUtilities.GetFeatureAnalyticsSignature (activity.screenType), "dordedex:health4me:search:");
							
							FindCareServiceCallResult.OnSuccess(response => {
								dataGenericList = response.providers;
								paginationObject.noMoreResults = !response.hasMoreResults;

								if (ProviderSearchUtilities.IsIxmeliaSearch (activity.screenType))
								{
									paginationObject.noMoreResults = true;
								}

								if (adapter != null){
									adapter.noMoreResults = paginationObject.noMoreResults;
									adapter.NotifyDataSetChanged ();
								}

								if (activity.screenType == ProviderSearchNode.PHARMACY_PHARMACY_LIST) {

									addAdobeTagging (true, "dordedex:health4me:provider search:search results", searchLevels,
										lat.ToString (), longitude.ToString (), radius.ToString (), "", "", "",
										dataGenericList.Count.ToString (), "Success", "", "false", "internal search", searchEditText.Text.Trim());

								} else {

									string zipCode = "";
									string state = "";
									string city = "";
									if (locationFilterObject != null) {
										if (locationFilterObject.ZipCode != null) {
											zipCode = locationFilterObject.ZipCode.ToString ();
										}
										if (locationFilterObject.State != null) {
											state = locationFilterObject.State.ToString ();
										}
										if (locationFilterObject.City != null) {
											city = locationFilterObject.City.ToString ();
										}
									}
									addAdobeTagging (true, "dordedex:health4me:provider search:search results", searchLevels,
										lat.ToString (), longitude.ToString (), radius.ToString (), 
										state, city, zipCode,
										dataGenericList.Count.ToString (), "", "", "false", "internal search", searchEditText.Text.Trim());

								}
							}).OnInvalidSession (() => {
								MainApp.Me.HandleSessionExpired (activity);
							}).OnError (ex => {

								paginationObject.noMoreResults = true;
								if (ex is UnknownLocationException) {

									locationNotFoundAlert ();

								} else {

									dataGenericList = null;
								}

								if (activity.screenType == ProviderSearchNode.PHARMACY_PHARMACY_LIST) {


									addAdobeTagging (true, "dordedex:health4me:provider search:search results", searchLevels,
										lat.ToString (), longitude.ToString (), radius.ToString (), "", "", "",
										"Zero", FindCareServiceCallResult.Status.ToString (), 
										Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_LocationNotFound"), "true",
										"internal search", searchEditText.Text.Trim());

								} else {
									string zipCode = "";
									string state = "";
									string city = "";
									if (locationFilterObject != null) {
										if (locationFilterObject.ZipCode != null) {
											zipCode = locationFilterObject.ZipCode.ToString ();
										}
										if (locationFilterObject.State != null) {
											state = locationFilterObject.State.ToString ();
										}
										if (locationFilterObject.City != null) {
											city = locationFilterObject.City.ToString ();
										}
									}

									addAdobeTagging (true, "dordedex:health4me:provider search:search results", searchLevels,
										lat.ToString (), longitude.ToString (), radius.ToString (), 
										state, city, zipCode,
										"Zero", FindCareServiceCallResult.Status.ToString (),
										Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_LocationNotFound"), "true",
										"Internal Search", searchEditText.Text.Trim());
								}

							});
						}
						return dataGenericList;

					} else {
						dataGenericList = new List<ProviderSearch> ();
						return dataGenericList;
					}

				} else {
					dataGenericList = new List<ProviderSearch> ();
					return dataGenericList;
				}
			}
		}

		private async Task getProvidersData (double lat, double longitude, int radius)
		{
			// A new search always starts at the first page, and dataList is cleared before the
			// await so that state from the previous search is not kept.
			if (paginationObject != null) {
				paginationObject.resetOffSet ();
			}

			dataList = null;

			dataList = await getProvidersFromService (lat, longitude, radius);
			if (dataList != null) {
				filteredDataList = new List<ProviderSearch> (dataList);

				// filteredDataList starts as a copy of the service results, then is replaced by
				// the filter's local result when a filter is active.
				if (filterObject != null) {
					filteredDataList = filterObject.FilterProvidersLocally (dataList);
				}
			} else {
				filteredDataList = null;
			}

			// Null and empty each open a popup, but the list, the map and the count are still
			// refreshed afterwards to show the failure state.
			if (filteredDataList == null) {
				NoProvidersFoundPopupOrCallFailed (Localizations.Localization.SharedLocalization.GetString ("Common_ServiceNotAvailable"), Localizations.Localization.SharedLocalization.GetString ("Common_ServiceDownMessage"));

			} else if (filteredDataList.Count == 0) {
				NoProvidersFoundPopupOrCallFailed (Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_NoResults"), Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_CouldNotRetrieveProviders"));
			}

			// The list is refreshed only when a pager exists, but the map and count message are
			// refreshed regardless.
			if (paginationObject != null) {
				updateListView (filteredDataList, paginationObject.noMoreResults);
			}
			updateMapView (filteredDataList);
			updateProviderCountMessage (filteredDataList);
		}

		private void NoProvidersFoundPopupOrCallFailed(string title, string message)
		{
			// The caller's message is always replaced here. Ixmelia searches get no title, map
			// screens get an "Alert" title with the map-specific text, and only the last branch
			// keeps the caller's title.
			if (ProviderSearchUtilities.IsIxmeliaSearch (activity.screenType)){
				message = Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_CouldNotRetrieveProviders");
				title = "";
			}else if (screenHasMap) {
				message =  Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_NoResultsInMap");
				title = "Alert";
			} else {
				message = Localizations.Localization.SharedLocalization.GetString("ProviderSearch_CouldNotRetrieveProviders");
			}

			try {
				if (activity != null) {
					AlertDialog.Builder builder = new AlertDialog.Builder(activity);
					builder.SetCancelable(false);
					builder.SetTitle(title);
					builder.SetMessage(message);
					builder.SetPositiveButton(Localizations.Localization.SharedLocalization.GetString("Common_Okay"), 
						(senderAlert, args) => {
							//result was returned with nothing, back should dismiss this screen
							doNothing();
						});

					// Stored in the dialog field so that OnPause and OnDestroy can dismiss it.
					dialog = builder.Create();
					dialog.SetCanceledOnTouchOutside(false);
					dialog.Show();
				}
			} catch (Exception) {
			}
		}

		private void NoProvidersSearchPopup(string title, string message)
		{
			// The caller's title is dropped. The caller's message is kept unless this is an
			// Ixmelia search.
			title = "";

			if (ProviderSearchUtilities.IsIxmeliaSearch (activity.screenType)){
				message = Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_CouldNotRetrieveProviders");
				title = "";
			}

			try {
				if (activity != null) {
					AlertDialog.Builder builder = new AlertDialog.Builder(activity);
					builder.SetCancelable(false);
					builder.SetTitle(title);
					builder.SetMessage(message);
					builder.SetPositiveButton(Localizations.Localization.SharedLocalization.GetString("Common_Okay"), 
						(senderAlert, args) => {
							//result was returned with nothing, back should dismiss this screen
							doNothing();
						});

					dialog = builder.Create();
					dialog.SetCanceledOnTouchOutside(false);
					dialog.Show();
				}
			} catch (Exception) {
			}
		}

		private void doNothing() {}

		/* The map fragment's get map async function is guaranteed to provide the refrence to the google map object 
		 * when the mup fragment is ready to be used as async task via the lifecycle event for OnMapReady(GoogleMap gMap)
		 * */
		//The gg map is used to passed the class reference to the function
		public void OnMapReady (GoogleMap googleMap)
		{
			// Listeners are attached only once the map exists, so markers, camera moves and info
			// windows are handled only after GetMapAsync has completed.
			mMap = googleMap;
			mMap.SetOnMapClickListener(this);
			mMap.SetOnMarkerClickListener (this);
			mMap.SetOnCameraChangeListener (this);
			mMap.SetInfoWindowAdapter (this);
			mMap.SetOnInfoWindowClickListener (this); 
		}

		public override void OnRequestPermissionsResult (int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
		{
			try {
				switch (requestCode) {
				case REQUEST_LOCATION:
					{
						// Permission granted: the GPS setting is checked next, and if it is on,
						// updates begin with the loading dialog until OnLocationUpdate fires.
						// Denied: the user is asked for a city, state or zip instead. An empty
						// result array throws, and the catch swallows it.
						if (grantResults [0] == Android.Content.PM.Permission.Granted) {
							if (!locationUtilities.isLocationServicesEnabled ()) {
								locationUtilities.RequestGPSSettings ();
							} else {
								locationUtilities.startLocationUpdates ();
								uiNonAccessible (searchingLoadingMessage);
							}
						} else {
							promptUserForLocation (Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_LocationNotEnabledMessage"), false);

						}
						break;
					}
				case REQUEST_WRITE_EXTERNALSTORAGE:
					{
						// Storage permission granted opens the PDF; denial only shows a toast.
						if (grantResults [0] == Android.Content.PM.Permission.Granted) {	
							ProviderSearchDroidUtils.openPDFFile (activity);
						} else if (Activity != null) {
							Toast.MakeText (activity, Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_StoragePermissionText"), ToastLength.Short).Show ();
						}
						break;
					}
				}

			} catch (Exception) {

			}
		}

		public override async void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);

			// The GPS settings prompt comes back under the location code: OK starts updates, and
			// anything else falls back to the manual address prompt.
			if (requestCode == REQUEST_LOCATION) {
				if (resultCode == Result.Ok) {
					locationUtilities.startLocationUpdates ();
					uiNonAccessible (searchingLoadingMessage);
				} else {
					promptUserForLocation (Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_LocationNotEnabledMessage"), false);
				}

			} else if (requestCode == find_filter_result_code) {
				//Data sent back from filter screen available to parse here
				if (resultCode == Result.Ok) {
					// Set before the search so that a later OnStart does not rerun the initial
					// location sequence over the filtered results.
					getInitialData = false;
					uiNonAccessible (searchingLoadingMessage);

					string foundFilterObject = data.GetStringExtra ("filterObject");
					var settings = new Newtonsoft.Json.JsonSerializerSettings ();
					// Deserialization mirrors FilterClicked's TypeNameHandling.All so that derived
					// filter section types come back as they were. Replace makes collections
					// created by constructors be overwritten rather than appended to.
					settings.ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace;
					settings.TypeNameHandling = Newtonsoft.Json.TypeNameHandling.All;
					filterObject = Newtonsoft.Json.JsonConvert.DeserializeObject<ProviderSearchFilter> (foundFilterObject, settings);

					// Only international searches let the filter switch units: miles selected
					// means distances are not shown in kilometres.
					if (Configuration.SharedConfiguration.IsInternationalSearch ()) {
						distanceInKM = !filterObject.IsMilesSelected ();
					}

					// Searches again at the current map center and radius with the returned
					// filter, which also resets paging.
					await getProvidersData (mapCenterLocation.Latitude, mapCenterLocation.Longitude, searchRadius);
					uiAccessible ();
				} else {
					getInitialData = false;
				}
			} else if (requestCode == select_pharmacy_result_code) {
				if (resultCode == Result.Ok) {
					// The selected pharmacy string is passed back to this activity's caller
					// unchanged, and the activity finishes.
					Intent intent = new Intent ();
					String selectedPharmacy = data.GetStringExtra ("selectedPharmacy");
					intent.PutExtra ("selectedPharmacy", selectedPharmacy);
					Activity.SetResult (Result.Ok, intent);
					Activity.Finish ();
				}
			}
		}


		private void locationNotFoundAlert ()
		{
			try {
				AlertDialog.Builder builder = new AlertDialog.Builder (activity);
				builder.SetTitle (Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_LocationNotFound"));
				builder.SetMessage (Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_LocationInMap"));
				builder.SetNeutralButton (Localizations.Localization.SharedLocalization.GetString ("Common_Okay"), 

					(senderAlert, args) => {
						//result was returned with nothing, back should dismiss this screen
						doNothing ();
					});

				// Shown even while another dialog is open; the field then points to this newest
				// one.
				dialog = builder.Create ();
				dialog.Show ();
			} catch (Exception) {
				
			}

			// The count line also shows the location-not-found text, so the message stays after
			// the alert is closed.
			numberMessage.Text = Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_LocationNotFound");
		}


		private void promptUserForLocation (string Title, bool locationIsOn)
		{
			try {
                AlertDialog.Builder builder = new AlertDialog.Builder(activity);
                builder.SetCancelable(false);
                builder.SetTitle(Title);
                builder.SetMessage(Localizations.Localization.SharedLocalization.GetString("ProviderSearch_EnterZipCode"));

				// Kept in a field because the positive button's listener is this fragment, and
				// OnClick(IDialogInterface, int) reads the text from it.
				enterAddressEditText = new EditText (Activity);
				enterAddressEditText.Hint = Localizations.Localization.SharedLocalization.GetString("ProviderSearch_CityStateOrZip");
				builder.SetView (enterAddressEditText);

				// Passing this routes the Search button to OnClick(IDialogInterface, int) below.
				builder.SetPositiveButton (Localizations.Localization.SharedLocalization.GetString("Dashboard_Search"), this);

				// Cancelling leaves the whole screen, because no search location exists.
				builder.SetNegativeButton (Localizations.Localization.SharedLocalization.GetString("Common_Cancel"), 
					(senderAlert, args) => {
						//result was returned with nothing, back should dismiss this screen
						activity.Finish ();
					
					});

				// Only display turn on location button, if location is disabled. - Just changing button if location is disabled
				if (!locationIsOn) {
					// The extra button appears only when the prompt was shown because location was
					// off; it re-enters the permission and GPS checks.
					builder.SetNeutralButton (Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_TurnOnLocation"), 
						(senderAlert, args) => {
						enableLocationRequest ();
					});
				}

				dialog = builder.Create ();
				dialog.SetCanceledOnTouchOutside (false);
				dialog.Show ();

			} catch (Exception) {
				
			}
		}

		/// <summary>
		/// The same checks as OnStart's first-run path. If both pass, only the loading dialog is
		/// shown, and the search starts when the next location fix reaches OnLocationUpdate.
		/// </summary>
		public void enableLocationRequest ()
		{
			if (!locationUtilities.HasLocationPermission ()) {
				locationUtilities.RequestLocationPermission ();
				return;
			} else if (!locationUtilities.isLocationServicesEnabled ()) {
				locationUtilities.RequestGPSSettings ();
				return;
			} else {
				uiNonAccessible (searchingLoadingMessage);
			}
		}

		public void OnClick (IDialogInterface dialog, int which)
		{
			AndroidCommonUtils.HideKeyboard (Activity);
			// Whatever was typed, even an empty string, goes straight to geocoding; a failed
			// lookup ends in the location-not-found alert.
			string address = enterAddressEditText.Text;

			searchUsingEnteredAddress (address);
		}

		private async void searchUsingEnteredAddress (string enteredAddress)
		{
			uiNonAccessible (searchingLoadingMessage);

			searchAddress = new Android.Locations.Address (new Java.Util.Locale (Java.Util.Locale.English.ToString (), Java.Util.Locale.Us.ToString ()));
			searchAddress.SetAddressLine (0, enteredAddress);

			// A typed address becomes the user's position as well as the map center, so the
			// my-location button later returns here.
			userLocation = await addressToLocation (searchAddress);

			if (userLocation == null) {
				locationNotFoundAlert ();

			} else {
				userLatLng = new LatLng (userLocation.Latitude, userLocation.Longitude);

				// A copy, so that OnCameraChange's in-place edits of the center do not move
				// userLocation.
				mapCenterLocation = new Android.Locations.Location (userLocation);

				mapCenterLatLng = new LatLng (mapCenterLocation.Latitude, mapCenterLocation.Longitude);

				await getProvidersData (mapCenterLocation.Latitude, mapCenterLocation.Longitude, searchRadius);

				searchEditText.Hint = "";
				searchEditText.Text = searchAddress.GetAddressLine (0) + ", " + searchAddress.GetAddressLine (1);

				repositionCamera ();
			}

			uiAccessible ();
		}

		public void OnCameraChange (Android.Gms.Maps.Model.CameraPosition position)
		{
			newCameraPosition = position;
			if (mapCenterLocation != null) {
				try {
					// A (0,0) target is treated as meaningless and replaced with the user's
					// position, and the search-area button is left as it was.
					if (newCameraPosition?.Target?.Latitude == 0 && newCameraPosition?.Target?.Longitude == 0) {
						mapCenterLocation.Latitude = userLocation.Latitude;
						mapCenterLocation.Longitude = userLocation.Longitude;
						mapCenterLatLng = new LatLng (mapCenterLocation.Latitude, mapCenterLocation.Longitude);
					} else {
						// A move smaller than 0.0001 degrees on both axes (about 11 m in latitude)
						// hides "search this area"; any larger pan shows it.
						if (Math.Abs (newCameraPosition.Target.Latitude - mapCenterLatLng.Latitude) < .0001 && Math.Abs (newCameraPosition.Target.Longitude - mapCenterLatLng.Longitude) < .0001) {
							searchThisAreaButton.Visibility = ViewStates.Invisible;
						} else {
							searchThisAreaButton.Visibility = ViewStates.Visible;
						}
						//Set map center location based on move map position
						mapCenterLocation.Latitude = newCameraPosition.Target.Latitude;
						mapCenterLocation.Longitude = newCameraPosition.Target.Longitude;
						mapCenterLatLng = new LatLng (mapCenterLocation.Latitude, mapCenterLocation.Longitude);

					}

					// The radius follows the zoom only while it stays under 1000. At zoom 5 the
					// radius is 2^9+1 = 513 and is used; at zoom 4 it is 2^10+1 = 1025 and is
					// ignored.
					if (zoomToRadius (newCameraPosition.Zoom) < 1000) {
						searchRadius = zoomToRadius (newCameraPosition.Zoom);
					}
				} catch (Exception) {
					// If anything fails, or no center exists yet, the center becomes an empty
					// Location at (0,0) instead of null.
					mapCenterLocation = new Android.Locations.Location ("");
				}

			} else {
				mapCenterLocation = new Android.Locations.Location ("");
			}
		}

		private async void MyLocationButton_Click (object sender, EventArgs e)
		{
			uiNonAccessible (searchingLoadingMessage);

			// The default radius is restored so that the my-location search matches the initial
			// GPS search.
			searchRadius = 5;
			if (ProviderSearchUtilities.IsPlacesSearch (activity.screenType) && !ProviderSearchUtilities.IsIxmeliaSearch (activity.screenType)) {
				searchRadius = 10;
			}

			// The center becomes a copy of the user's position, and the camera moves before the
			// search so that both show the same area.
			mapCenterLatLng = userLatLng;
			mapCenterLocation = new Android.Locations.Location (userLocation);

			repositionCamera ();

			await getProvidersData (mapCenterLocation.Latitude, mapCenterLocation.Longitude, searchRadius);

			uiAccessible ();
		}

		private async void SearchThisAreaButton_Click (object sender, EventArgs e)
		{
			searchThisAreaButton.Visibility = ViewStates.Invisible;
			uiNonAccessible (searchingLoadingMessage);
			try {
				int zoom = (int)newCameraPosition.Zoom;
				// Searches at the center and radius that OnCameraChange last recorded; failures
				// are swallowed, and the UI is unlocked either way.
				await getProvidersData (mapCenterLocation.Latitude, mapCenterLocation.Longitude, searchRadius);
			} catch (Exception) {

			}
			uiAccessible ();
		}

		private async void SearchEditText_EditorAction (object sender, TextView.EditorActionEventArgs e)
		{
			AndroidCommonUtils.HideKeyboard (Activity);
			uiNonAccessible (searchingLoadingMessage);

			Geocoder geocoder = new Geocoder (activity);
			try {
				// Synchronous geocoding of the typed text with at most one match. A failure or a
				// missing center lands in the catch and shows the location-not-found alert.
				IList<Android.Locations.Address> addressList = geocoder.GetFromLocationName (searchEditText.Text, 1);
				if (addressList.Count > 0) {
					Android.Locations.Address address = addressList [0];
					// Only the map center moves; userLocation stays on the GPS or prompt position.
					mapCenterLocation.Latitude = address.Latitude;
					mapCenterLocation.Longitude = address.Longitude;
					mapCenterLatLng = new LatLng (mapCenterLocation.Latitude, mapCenterLocation.Longitude);

					searchAddress = addressList [0];

					await getProvidersData (mapCenterLocation.Latitude, mapCenterLocation.Longitude, searchRadius);

					repositionCamera ();
					uiAccessible ();
				} else {
					uiAccessible ();
					locationNotFoundAlert ();
				}
			} catch (Exception) {
				locationNotFoundAlert ();
				uiAccessible ();
			}
            // Marked handled so that the editor action is not processed further after the search.
            e.Handled = true;
		}

		private async void useGPSLocation (Android.Locations.Location location)
		{
			// A GPS fix sets both the user position and a separate copy as the map center, then
			// runs the default search and clears the text box back to the "my location" hint.
			userLocation = location;

			userLatLng = new LatLng (userLocation.Latitude, userLocation.Longitude);

			mapCenterLocation = new Android.Locations.Location (userLocation);

			mapCenterLatLng = new LatLng (mapCenterLocation.Latitude, mapCenterLocation.Longitude);

			//distinct coupling added on search radius value - everything must default the same - bad design
			await getProvidersData (mapCenterLocation.Latitude, mapCenterLocation.Longitude, searchRadius);
			searchEditText.Hint = Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_MyLocation");
			searchEditText.ContentDescription = "Edit box Search for your medical providers";
			searchEditText.Text = "";
			repositionCamera ();
			uiAccessible ();
		}

		public bool OnMarkerClick (Marker marker)
		{
			LatLng locationInMarker = new LatLng (marker.Position.Latitude, marker.Position.Longitude);

			try {
				// Markers with an empty title, which includes the user marker without a full
				// address, do nothing and are still reported as handled.
				if (!marker.Title.Equals ("")) {

					string bufferedLatLng = locationInMarker.ToString ();

					// if multiple objects use the same location - provider multi-stack logic
					if (dataByLocationDictionary.ContainsKey (bufferedLatLng) && dataByLocationDictionary [bufferedLatLng].Count > 1) {

						// For a stacked location the list shows only the providers at that point,
						// with noMoreResults forced true so that scrolling does not fetch more
						// pages into this subset. The count line names how many are there and
						// gives the first one's address.
						List<ProviderSearch> multiLocationsList = dataByLocationDictionary [bufferedLatLng];
						updateListView (multiLocationsList, true);

						ProviderSearch genericObj = multiLocationsList [0];
						numberMessage.Text = dataByLocationDictionary [bufferedLatLng].Count.ToString () + " " + Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_ProvidersAt") + " " + genericObj.GetFullAddress ();
					} else {
						// A single-provider marker restores the full filtered list and count, then
						// opens its info window by hand, because returning true suppresses the
						// default one.
						updateListView (filteredDataList, paginationObject.noMoreResults);
						updateProviderCountMessage (filteredDataList);

						try {
							marker.ShowInfoWindow ();	
						} catch (Exception) {

						}
					}
				}
			} catch (Exception) {
				Toast.MakeText (Activity, "Unable to fetch provider details.", ToastLength.Short).Show ();
			}
			//return true to prevent double infowindow show
			return true;
		}

		public View GetInfoContents (Marker marker)
		{

			//access viewgroup and inflater to construct view
			View v = activity.LayoutInflater.Inflate (Resource.Layout.map_marker_info, null);

			//Retrceive the provider info
			string providerName = marker.Title;

			ProviderSearch pv = new ProviderSearch ();
			// The provider is found by its display name, and the first match wins. Its index is
			// remembered for OnInfoWindowClick. With no match, a blank ProviderSearch is used, and
			// any failure while filling the fields leaves the view as inflated.
			foreach (ProviderSearch genericObj in filteredDataList) {
				if (genericObj.GetName (activity.screenType) == providerName) {
					clickedMarkerObjectPosition = filteredDataList.IndexOf (genericObj);
					pv = genericObj;
					break;
				}
			}


			//Construct the view elements based on the retrieved view
			try {
				TextView providerNameTextView = (TextView)v.FindViewById (Resource.Id.providerName);
				TextView providerAddressTextView = (TextView)v.FindViewById (Resource.Id.providerAddress);
				Button viewDetails = (Button)v.FindViewById (Resource.Id.viewDetails);

				var buttonDrawable = SvgFactory.GetDrawable (Activity.Resources, Resource.Drawable.lightBlueButtonBG, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.Color);
				viewDetails.Background = buttonDrawable;
					
				providerNameTextView.Text = pv.GetName (activity.screenType);
				// Only the provider's first location is shown, matching the marker placement in
				// updateMapView.
				providerAddressTextView.Text = pv.GetFullAddressWithZip (pv.locations [0]);
			} catch (Exception) {
				
			}

			return v;
		}

		public View GetInfoWindow (Marker marker)
		{
			// Returning null tells Google Maps to keep its default window frame and put
			// GetInfoContents' view inside it.
			return null;
		}

		public bool OnTouch (View v, MotionEvent e)
		{
			// Returning false lets the search box keep its normal touch handling.
			return false;
		}

		private void ClearButton_Click (object sender, EventArgs e)
		{
			// Only the text box is cleared; the last results and the map center stay as they were.
			searchEditText.Text = "";
			searchEditText.Hint = Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_MyLocation");
			searchEditText.RequestFocus ();
		}

		public void OnMapClick (LatLng point)
		{
			string bufferedLatLng = point.ToString ();
			try {
				// A tap away from any grouped coordinate restores the full filtered list and count
				// after a stacked marker narrowed them.
				if (!dataByLocationDictionary.ContainsKey (bufferedLatLng)) {

					updateListView (filteredDataList, paginationObject.noMoreResults);
					updateProviderCountMessage (filteredDataList);

				}
			} catch (Exception) {

			}
		}

		public void OnInfoWindowClick (Marker marker)
		{
			// The bounds check guards against an index left over from an earlier, longer list.
			if (filteredDataList != null
				&& filteredDataList.Count > clickedMarkerObjectPosition) {
				string addressString = filteredDataList [clickedMarkerObjectPosition].GetFullAddressWithZip (filteredDataList [clickedMarkerObjectPosition].locations [0]);

				// The provider's full address is URL-encoded into a maps query and opened with a
				// view intent, so any app that handles the link can show directions.
				Android.Net.Uri gmmIntentUri = Android.Net.Uri.Parse ("http://maps.google.co.in/maps?q=" + Android.Net.Uri.Encode (addressString));
				Intent mapIntent = new Intent (Intent.ActionView, gmmIntentUri);
				StartActivity (mapIntent);
			}
		}

		public void SetupUILayout()
		{
			activity.SupportActionBar.SetDisplayHomeAsUpEnabled (true);

			searchEditText.SetOnTouchListener (this);

			//Locate available map fragment instance from the available library and go from there
			mapFragment = (MapFragment)ChildFragmentManager.FindFragmentById (Resource.Id.questMap);
			//MapFragment content isnt code-inflatable via the layout xml and inflater.
			if (mapFragment == null) {
				// When the layout holds no map fragment, one is created and committed into the map
				// container.
				try {
					mapFragment = MapFragment.NewInstance ();
					ChildFragmentManager.BeginTransaction ().Replace(Resource.Id.questMap, mapFragment).Commit();
				} catch (Exception) {
					
				}
			}

			//UI element display linkages
			var buttonDrawable = SvgFactory.GetDrawable (Activity.Resources, Resource.Drawable.map_current_location, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.Color);
			myLocationButton.Background = buttonDrawable;

			// Global users never see the count line.
			if (Configuration.SharedConfiguration.IsGlobalUser ()) {
				numberMessage.Visibility = ViewStates.Gone;
			}

			layoutManager = new LinearLayoutManager(activity);

			//UI Item hidden friendly name resources
			clearButton.ContentDescription = "Clear Text";

			//UI element event handlers
			clearButton.Click += ClearButton_Click;
			myLocationButton.Click += MyLocationButton_Click;
			searchThisAreaButton.Click += SearchThisAreaButton_Click;
			BrandManager.SetStandardNegativeButtonDrawable (searchThisAreaButton, activity);
			searchEditText.EditorAction += SearchEditText_EditorAction;

			//Show 90 days Supply Info Popup
			if (Configuration.SharedConfiguration.IsGEUser() && Configuration.SharedConfiguration.IsMedicineCabinetOn() && activity.ninetyDaySupplySelected) {
				// The 90-day supply notice is shown on creation only when GE, medicine cabinet and
				// the activity's 90-day flag are all set.
				GE90DaySupplyPharmacyPopup ();
			}



			// Non-IsCandSUser users get the map; only then is GetMapAsync called, so OnMapReady
			// never fires for IsCandSUser users and mMap stays null.
			if (!Configuration.SharedConfiguration.IsCandSUser())
			{
				//Map view screen dimension mapping
				int foundScreenHeight = Resources.DisplayMetrics.HeightPixels;
				// The list takes one third of the screen height, for example 640 px on a 1920 px
				// display, leaving the rest to the map.
				int recyclerViewHeight = foundScreenHeight / 3;
				recyclerView.LayoutParameters.Height = recyclerViewHeight;

				//Initialize the Google Map from service
				try {
					// Asynchronous; OnMapReady receives the map later.
					mapFragment.GetMapAsync (this);
				} catch (Exception) {

				}
			}
			else
			{
				//Map view screen dimension mapping
				searchThisAreaButton.Visibility = ViewStates.Gone;
				// IsCandSUser users get a list-only layout: the map and map buttons are hidden,
				// and the count line and list are re-anchored directly under the search bar.
				mapFragment.View.Visibility = ViewStates.Gone;
				myLocationButton.Visibility = ViewStates.Gone;
				RelativeLayout.LayoutParams numberMessageParams = new RelativeLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
				numberMessageParams.AddRule (LayoutRules.Below, searchRL.Id);
				numberMessage.LayoutParameters = numberMessageParams;

				RelativeLayout.LayoutParams recyclerViewParms = new RelativeLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
				recyclerViewParms.AddRule (LayoutRules.Below, numberMessage.Id);
				recyclerView.LayoutParameters = recyclerViewParms;


			}

		}

		private void GE90DaySupplyPharmacyPopup() {
			if (activity != null) {
				AlertDialog.Builder builder = new AlertDialog.Builder (activity);
				builder.SetCancelable (false);
				builder.SetTitle (Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_NinetyDayRetail"));
				builder.SetMessage (Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_NinetyDayRetailPharmacyDescription"));

				builder.SetPositiveButton (Localizations.Localization.SharedLocalization.GetString ("Common_Okay"),
					(senderAlert, args) => {
						//result was returned with nothing, back should dismiss this screen
						doNothing ();
					});

				// A local dialog, not the field, so OnPause and OnDestroy do not dismiss this
				// notice.
				Dialog dialog = builder.Create ();
				dialog.SetCanceledOnTouchOutside (false);
				dialog.Show ();
			}
		}

		public void SetupUIReferences(View view)
		{
			// Must run before SetupUILayout, which attaches handlers to these views.
			myLocationButton = view.FindViewById<ImageButton> (Resource.Id.myLocationButton);
			myLocationButton.ContentDescription = "Map center location";	
			searchThisAreaButton = view.FindViewById<Button> (Resource.Id.searchThisAreaButton);
			recyclerView = view.FindViewById<RecyclerView>(Resource.Id.findcare_recyclerview);
			searchEditText = view.FindViewById<EditText> (Resource.Id.searchEditText);
			clearButton = view.FindViewById<Button> (Resource.Id.clearButton);
			numberMessage = view.FindViewById<TextView> (Resource.Id.numberMessage);
			loadingBar = view.FindViewById<ProgressBar> (Resource.Id.loadingBar);
			searchRL = view.FindViewById<RelativeLayout> (Resource.Id.searchRelativeLayout);
		}

		private int zoomToRadius (float zoomLevel)
		{
			// Each zoom step halves the radius, with zoom 14 giving 2^0+1 = 2. For example, zoom
			// 12 gives 4+1 = 5, and zoom 11.5 gives (int)5.66+1 = 6.
			return (int)(Math.Pow (2, 14 - zoomLevel)) + 1;
		}

		private float radiusToZoom (int radius)
		{
			// Inverse of zoomToRadius without its +1: zoom = 14 − log2(radius). For example,
			// radius 8 gives zoom 11.
			return (float)(14 - Math.Log (radius) / Math.Log (2));
		}

		private Android.Locations.Address latlongToAddress (Android.Locations.Location location)
		{
			try {
				Geocoder geocoder = new Geocoder (activity); //Issue of location not available on 3 attempt
				// Asks for at most one address. An empty result and any exception both come back
				// as null, which the callers retry.
				IList<Android.Locations.Address> addressList = geocoder.GetFromLocation (location.Latitude, location.Longitude, 1);
				if (addressList != null && addressList.Count > 0) {
					Android.Locations.Address address = addressList [0];
					return address;
				} else {
					return null;
				}
			} catch (Exception) {
				return null;
			}
		}

		private async Task<Android.Locations.Location> addressToLocation (Android.Locations.Address address)
		{
			string addressString = address.GetAddressLine (0) + ", " + address.GetAddressLine (1);

			return await GeocodeAddress (addressString);
		}

		private async Task<Android.Locations.Location> GeocodeAddress(string addressString)
		{
			Geocoder geocoder = new Geocoder(activity); 
			// The provider name on the Location is just a label; only latitude and longitude are
			// filled from the first geocoder match.
			Android.Locations.Location location = new Android.Locations.Location("fullAddress");
			try {
				// Asynchronous geocoding with one result. No match or an exception returns null,
				// which callers treat as an unknown location.
				IList<Android.Locations.Address> result = await geocoder.GetFromLocationNameAsync(addressString, 1);
				if (result.Count > 0) {
					Android.Locations.Address address = result[0];
					location.Latitude = (double)address.Latitude;
					location.Longitude = (double)address.Longitude;
					return location;
				} else {
					return null;
				}
			} catch (Exception) {
				return null;
			}
		}

		private void CloseEmergencyCard(object sender, EventArgs e)
		{
			// Makes the search box visible again.
			searchEditText.Visibility = ViewStates.Visible;
		}
			
		public override void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater)
		{

			// The filter menu is added only for screens whose activity has a filter. Its action
			// view reports clicks to OnClick(View) below.
			if (activity.hasFilter) {
				inflater.Inflate (Resource.Menu.find_care_screen_menu, menu);
				menu.FindItem (Resource.Id.action_filter).ActionView.SetOnClickListener (this);
			}
		}

		public void OnClick (View v)
		{
			// Only the filter icon is handled here.
			if (v.Id == Resource.Id.find_care_screen_menu_filterIcon) {
				FilterClicked ();
			}
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			// The up button behaves like the system back button.
			if (item.ItemId == Android.Resource.Id.Home) {
				Activity.OnBackPressed();
			}

			return base.OnOptionsItemSelected (item);
		}

		private void FilterClicked ()
		{
			// Search state is copied onto the activity so that the screen can be restored after
			// the filter screen returns.
			activity.mapCenterLocation = mapCenterLocation;
			activity.mapCenterLatLng = mapCenterLatLng;
			activity.userLocation = userLocation;
			activity.userLatLng = userLatLng;
			activity.searchRadius = searchRadius;
			activity.newCameraPosition = newCameraPosition;
			activity.dataList = dataList;

			string filterObjectString = "";
			try {
				var settings = new Newtonsoft.Json.JsonSerializerSettings ();

                // Type names are written so that the filter screen and OnActivityResult can
                // rebuild the concrete filter section types. A serialization failure sends an
                // empty string.
                settings.TypeNameHandling = Newtonsoft.Json.TypeNameHandling.All;
                filterObjectString = Newtonsoft.Json.JsonConvert.SerializeObject(filterObject, settings);
			} catch (Exception) {
				 
			}
			int screenType = (int)activity.screenType;
			Intent intent = new Intent (activity, typeof(FindCareFilterActivity));
			intent.PutExtra ("filterObject", filterObjectString);
            // The unfiltered provider list goes through the DataHolder singleton rather than the
            // intent extras.
            DataHolder.DataHolder.Instance.providers = dataList;
			intent.PutExtra ("screenType", screenType);

			this.Activity.StartActivityForResult (intent, find_filter_result_code);
		}



		private void uiAccessible ()
		{
			DismissDialog ();

			// Undoes uiNonAccessible: the loading dialog closes and the view returns to full
			// opacity.
			mainView.Alpha = 1.0f;
		}

		//Isolate try-catch away from cyclomatic complexity
		private void DismissDialog()
		{
			try
			{
				if (loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing)
				{
					loadingIndicatorDialog.Dismiss();
				}
			}
			catch (Exception)
			{
				// A dismiss that throws drops the reference so that later calls do not touch the
				// broken dialog.
				loadingIndicatorDialog = null;
			}
		}

		private void uiNonAccessible (string message)
		{
			try {
				loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog (Activity, message, BrandManager.GetPrimaryColor ());
				loadingIndicatorDialog.Show ();

				// Dims the screen to 30% opacity while the loading dialog is up. Failures are
				// swallowed, so a missing activity leaves the UI as it was.
				mainView.Alpha = 0.3f;
			} catch (Exception) {
				
			}
		}

		private void SetupUIConstants ()
		{	//NUI("Image Buttons") have no default Adroid behavior association. They need the below decleration to establish how they should be displayed. 
			//The usage of one class to describe the behavior in XML  e.g. "set_text_focusable_view_state.xml" may not
			//appropriatley apply for imageButtons or text buttons. 
			//NUI can also be instanced with Reskinned Component types.
			//As initial buttons take on image backgrounds, they no longer support the same display properties as a text button.
			//NUI components and Reskinned Component types include both text and image duality, making these pieces of code unecessary by the postioning of
			//the text and/or layout 'gravity' with XML inflation;


		}

		//class implementation of the delegate function that is associated to the UI element implementing the interface 
		public async void onLastItem()
		{
			// Runs when the list reaches its last row. Nothing happens once the pager reports that
			// no more results exist.
			if (!paginationObject.noMoreResults) {
				try {
					uiNonAccessible (Localizations.Localization.SharedLocalization.GetString ("ProviderSearch_LoadingMoreProviders..."));
					// The offset moves forward before the fetch, so the service returns the next
					// page at the same center and radius.
					paginationObject.increaseOffSet ();

					List<CrossCarrier.Model.ProviderSearch> newListAllMembers = new List<CrossCarrier.Model.ProviderSearch> ();
					if (mapCenterLocation != null) {
						newListAllMembers = await getProvidersFromService (mapCenterLocation.Latitude, mapCenterLocation.Longitude, searchRadius);
					}

					List<CrossCarrier.Model.ProviderSearch> newListFilteredMembers = new List<CrossCarrier.Model.ProviderSearch> ();
					// The new page is filtered on its own before being appended. If the service
					// failed (null), the filtered page stays empty and the popup below opens.
					if (filterObject != null && newListAllMembers != null) {
						newListFilteredMembers = filterObject.FilterProvidersLocally (newListAllMembers); 
					} else if (newListAllMembers != null) {
						newListFilteredMembers = newListAllMembers;
					}

					if (filteredDataList != null) {
						if (newListAllMembers != null && newListFilteredMembers != null) {
							//update full list and filtered list
							dataList.AddRange (newListAllMembers);
							// Both lists grow in step. The adapter is notified rather than rebuilt
							// so that the scroll position stays, and the map and count are redrawn
							// from the enlarged filtered list.
							filteredDataList.AddRange (newListFilteredMembers);
							adapter.NotifyDataSetChanged ();
							updateMapView (filteredDataList);
							updateProviderCountMessage (filteredDataList);
						} else {
							NoProvidersFoundPopupOrCallFailed (Localizations.Localization.SharedLocalization.GetString ("Common_ServiceNotAvailable"), Localizations.Localization.SharedLocalization.GetString ("Common_ServiceDownMessage"));
						}
					}
					uiAccessible ();

					// After paging, IsCandSUser users have the filter marked for reload.
					if (Configuration.SharedConfiguration.IsCandSUser () && filterObject != null) {
						//force the filter to reload
						filterObject.reloadFilter = true;
					}
				}
				catch(Exception)
				{

				}
			}
		}

		public async Task<ProviderSearchFilter> SetupFilterObject ()
		{
			ProviderSearchFilter filter = new ProviderSearchFilter ();

			CancellationTokenSource FilterCTS = new CancellationTokenSource();

			// Filter sections are built from the current unfiltered dataList and screen type.
			List<ProviderFilterSection> filterSections = await new ProviderFilterManager(dataList, activity.screenType, FilterCTS.Token).GetFilterSections();
			filter.providerFilterSections = filterSections;

			if (FilterCTS.IsCancellationRequested) {
				return null;
			}

			return filter;
		}

		public async void onItemClick(int position, View view)
		{
			// The clicked position is shifted back by two before lookup, so positions below 2 or
			// past the end give a null provider.
			ProviderSearch selectedProvider = ((position - 2) >= 0 && (position - 2) < adapter.ItemCount) ?
				adapter.ItemAt(position-2) : null;

			// Only IA situs users with the IA QHP legacy policy fetch details from the service
			// before navigating; everyone else gets details built locally from the list item.
			if (string.Equals(Configuration.SharedConfiguration.GetSitusState(), "ia", StringComparison.OrdinalIgnoreCase) &&
				string.Equals(Configuration.SharedConfiguration.GetLegacyPolicyNumber(), "iaqhp", StringComparison.OrdinalIgnoreCase))
			{
				// Details calls have their own token source, which OnStop cancels separately from
				// the search token.
				DetailsCTS = new CancellationTokenSource();
				uiNonAccessible ("Loading Provider Details...");
				ServiceResponse<SearchDetailsResponse> FindCareServiceCallResult = await providerSearchSvc.GetProviderDetails (selectedProvider, activity.screenType, DetailsCTS.Token);

				SearchDetails searchDetails = new SearchDetails ();

				FindCareServiceCallResult.OnSuccess(response => {
					uiAccessible();

					searchDetails = response.details;

					var providerObjectString = Newtonsoft.Json.JsonConvert.SerializeObject(selectedProvider);
					var searchDetailsObjectString = Newtonsoft.Json.JsonConvert.SerializeObject(searchDetails);
					var intent = new Intent (activity, typeof(FindCareDetailActivity));

					intent.PutExtra ("searchDetails", searchDetailsObjectString);
					intent.PutExtra ("provider", providerObjectString);
					intent.PutExtra ("screentype", (int)activity.screenType);
					intent.PutExtra ("selectPharmacy", activity.selectPharmacy);
					activity.StartActivity (intent);
				}).OnInvalidSession (() => {
					MainApp.Me.HandleSessionExpired (activity);
				}).OnError (obj => {
					uiAccessible();
					if (CTS.IsCancellationRequested) {
						return;
					}
				});

			} else {
				// Local path: details come from the list item, and when the activity is selecting
				// a pharmacy the detail screen is started for a result so that the choice can come
				// back under select_pharmacy_result_code.
				SearchDetails searchDetails = new SearchDetails (selectedProvider, activity.screenType);
				var providerObjectString = Newtonsoft.Json.JsonConvert.SerializeObject(selectedProvider);
				var searchDetailsObjectString = Newtonsoft.Json.JsonConvert.SerializeObject(searchDetails);
				var intent = new Intent (activity, typeof(FindCareDetailActivity));
				intent.PutExtra ("provider", providerObjectString);
				intent.PutExtra ("screentype", (int)activity.screenType);
				intent.PutExtra ("selectPharmacy", activity.selectPharmacy);
				if (activity.selectPharmacy)
				{
					activity.StartActivityForResult (intent, select_pharmacy_result_code);
				}
				else
				{
					activity.StartActivity (intent);
				}
			}
		}
	}
}
