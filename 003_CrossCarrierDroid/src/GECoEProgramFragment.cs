/*
 * Fills a static information page shown inside GECoEProgramActivity. OnCreateView inflates the
 * layout and sets each question heading to the bold default typeface. It then loads the
 * description, title, benefits heading and answer texts from the shared localization and gives two
 * logo buttons an SVG background. It also turns on the up arrow when the host has an action bar.
 * Nothing here reacts to input, and the views are configured once per view creation.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using XamSvg;
using Android.Support.V7.App;
using CrossCarrier.Droid.IHR;

namespace CrossCarrier.Droid
{
    public class GECoEProgramFragment : Android.App.Fragment
    {
        TextView Qinfusiondrug, Abenefit, QInformation,Qcontact;
        TextView _geCoEDescTextView;
        TextView _geCoeBenefits;
        TextView _geCoeTitleTextView;
        TextView _geBenefitsTitleTextView,Qbenefit,Qqualifies,Qprovides,Qnurse,Qinfusion,Qhappens,Qinhomes,QDrug;
        Button _geLogoBtn, _geSynevanLogoBtn, geoptumlogobtnbottom;
        /// <summary>
        /// Set from the host in OnCreateView; the cast requires the fragment to be hosted by a
        /// GECoEProgramActivity.
        /// </summary>
        GECoEProgramActivity _activity;
        FontTextView qwhat_isthe;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Registers the fragment to take part in the host's options menu, so it receives
            // options-menu callbacks.
            SetHasOptionsMenu(true);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false, so the container only supplies layout parameters and the
            // framework adds the returned view itself.
            View geFragmentView = inflater.Inflate(Resource.Layout.GECoEProgramFragment, container, false);

            _activity = (GECoEProgramActivity)Activity;

            _geCoeBenefits = geFragmentView.FindViewById<TextView>(Resource.Id.geCoeBenefits);
            _geCoEDescTextView = geFragmentView.FindViewById<TextView>(Resource.Id.geCoEDesc);
            _geCoeTitleTextView = geFragmentView.FindViewById<TextView>(Resource.Id.geCoeTitle);
            _geLogoBtn = geFragmentView.FindViewById<Button>(Resource.Id.geLogo);
            _geSynevanLogoBtn = geFragmentView.FindViewById<Button>(Resource.Id.ge_synevanLogo);
            geoptumlogobtnbottom = geFragmentView.FindViewById<Button>(Resource.Id.geoptumlogobtnbottom);
            _geBenefitsTitleTextView = geFragmentView.FindViewById<TextView>(Resource.Id.geBenefitsTitle);
            qwhat_isthe= geFragmentView.FindViewById<FontTextView>(Resource.Id.qwhat_isthe);
            // Each heading gets Typeface.DefaultBold with the Bold style; no heading has its text
            // set in this method.
            qwhat_isthe.SetTypeface(Android.Graphics.Typeface.DefaultBold,Android.Graphics.TypefaceStyle.Bold);
            Qbenefit = geFragmentView.FindViewById<TextView>(Resource.Id.Qbenefit);
            Qbenefit.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
            Qqualifies= geFragmentView.FindViewById<TextView>(Resource.Id.Qqualifies);
            Qqualifies.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
            Qprovides = geFragmentView.FindViewById<TextView>(Resource.Id.Qprovides);
            Qprovides.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
            Qnurse= geFragmentView.FindViewById<TextView>(Resource.Id.Qnurse);
            Qnurse.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
            Qinfusion = geFragmentView.FindViewById<TextView>(Resource.Id.Qinfusion);
            Qinfusion.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
            Qhappens = geFragmentView.FindViewById<TextView>(Resource.Id.Qhappens);
            Qhappens.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
            Qinhomes = geFragmentView.FindViewById<TextView>(Resource.Id.Qinhomes);
            Qinhomes.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
            QDrug= geFragmentView.FindViewById<TextView>(Resource.Id.QDrug);
            QDrug.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
            QInformation = geFragmentView.FindViewById<TextView>(Resource.Id.QInformation);
            QInformation.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
           Qcontact = geFragmentView.FindViewById<TextView>(Resource.Id.Qcontact);
            Qcontact.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
            Qinfusiondrug= geFragmentView.FindViewById<TextView>(Resource.Id.Qinfusiondrug);
            Qinfusiondrug.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
            Abenefit = geFragmentView.FindViewById<TextView>(Resource.Id.Abenefit);
            string abenefit = Localization.SharedLocalization.GetString("GE_Abenefit");
            Abenefit.Text = abenefit;
          
            _geBenefitsTitleTextView.Text = Localization.SharedLocalization.GetString("GE_CoEBenefitsTitle");
            
            // The view held in _geCoeBenefits is given the GE_CoEContactNumber string.
            _geCoeBenefits.Text = Localization.SharedLocalization.GetString("GE_CoEContactNumber");
            _geCoEDescTextView.Text = Localization.SharedLocalization.GetString("GE_CoEDescription");
            _geCoeTitleTextView.Text = Localization.SharedLocalization.GetString("GE_CoETitle");

         // One drawable instance, built from the raw SVG resource, becomes the background of both
         // logo buttons.
         SvgBitmapDrawable svgDORDEDEXDrawable = SvgFactory.GetDrawable(_activity.Resources, Resource.Raw.logo_GE_350h);
            _geSynevanLogoBtn.Background = svgDORDEDEXDrawable;
            geoptumlogobtnbottom.Background = svgDORDEDEXDrawable;

            // SupportActionBar is null when the host has no support action bar, so the up arrow is
            // enabled only when one is present.
            if (!(_activity.SupportActionBar == null))
            {
                _activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            }

            return geFragmentView;
        }
    }
}
