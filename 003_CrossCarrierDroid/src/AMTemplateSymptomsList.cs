/*
 * Builds the symptom start screen: an icon, search instructions and an alphabetical list of common
 * symptoms. Construction records a page-view analytics state. A tap raises NextView with that
 * row's symptom, then logs it and records an analytics action. With no NextView handler, a tap
 * does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Text;
using Android.Widget;
using CrossCarrier.JalteVex.Model;
using Android.App;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    public class AMTemplateSymptomsList : LinearLayout
    {
        /// <summary>
        /// Stored as an Activity because the adapter needs its LayoutInflater; the constructor's
        /// cast throws if it is given a context that is not an Activity.
        /// </summary>
        Activity context;
        Android.Views.View parentView;
        FontTextView searchInstructions;
        ImageView mayoClinicIcon;
        AMCommonSymptomsAdapter commonSymptomsAdapter;
        ListView commonSymptomsListView;
        List<Symptom> commonSymptomsList;

        public event EventHandler<Symptom> NextView;

        public AMTemplateSymptomsList(Context inContext, List<Symptom> inCommonSymptomsList) : base(inContext)
        {
            context = (Activity)inContext;
            // Sorts a new list by Name and leaves the caller's list unchanged. Both the adapter
            // and the click handler index this sorted copy, so row positions line up.
            commonSymptomsList = inCommonSymptomsList.OrderBy(x => x.Name).ToList();
            // Uses the view's own Context from the base constructor, which is the same object as
            // inContext.
            var vi = (Android.Views.LayoutInflater)this.Context.GetSystemService(Context.LayoutInflaterService);

            // Inflated with no parent, then added as this layout's child at the end of the
            // constructor.
            parentView = vi.Inflate(Resource.Layout.AMTemplateSymptomsList, null);

            // Setup the apperance of things
            searchInstructions = parentView.FindViewById<FontTextView>(Resource.Id.amTemplateSymptomsListSearchInstructions);
            commonSymptomsListView = parentView.FindViewById<ListView>(Resource.Id.amtemplateSymptomsList);
            mayoClinicIcon = parentView.FindViewById<ImageView>(Resource.Id.amTemplateSymptomsListMayoClinicIcon);

            mayoClinicIcon.SetImageDrawable(XamSvg.SvgFactory.GetDrawable(Context.Resources, Resource.Drawable.ic_aslogo, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.HorizontalFillWithAspectRatio));

            // Any literal backslash-n pair in the localized text becomes a real line break.
            searchInstructions.Text = Localization.SharedLocalization.GetString("AskMayo_SearchInstructions").Replace("\\n", "\n");

            // Setup the adapter
            commonSymptomsAdapter = new AMCommonSymptomsAdapter(context, commonSymptomsList);
            commonSymptomsListView.ItemClick += CommonSymptomsListView_ItemClick;
            commonSymptomsListView.Adapter = commonSymptomsAdapter;

			// Recorded once per construction of this view, not each time it is shown.
			Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:search:symptom search:home",
                                                      AdobeAnalyticsHelper.CreateActionAnalyticsAskMayoPageView(true,
                                                                                                                  "dordedex:health4me:search:symptom search:home",
                                                                                                                  "dordedex:health4me:search:symptom search",
                                                                                                                  false,
                                                                                                                  ""));

            this.AddView(parentView);
        }

        void CommonSymptomsListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The whole body, including the log and the analytics call, is skipped when nothing
            // subscribes to NextView.
            if (NextView != null)
            {
                // NextView fires before the log and the analytics call, and e.Position maps into
                // the sorted list.
                NextView(this, commonSymptomsList[e.Position]);
                Console.WriteLine(commonSymptomsList[e.Position].Name + " Clicked");

                Com.Adobe.Mobile.Analytics.TrackAction("symptomSelected",
                                                           AdobeAnalyticsHelper.CreateActionAnalyticsForAskMayoAction(true,
                                                                                                             "dordedex:health4me:search:symptom search:symptom select",
                                                                                                             "health4me:symptom search:symptom selected",
                                                                                                             "search",
                                                                                                             commonSymptomsList[e.Position].Name,
                                                                                                             "symptom search",
                                                                                                             "",
																											 "internal search",
                                                                                                             false));
            }
        }
    }
}
