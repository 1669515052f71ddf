/*
 * Walks the user through a series of full-screen help images picked by user type and brand, then
 * leaves. counter indexes imagesArray, and ReplaceImage shows the current image and advances
 * counter, so Next and each resume move forward. On the last image Skip is hidden and Next reads
 * Done. The next press runs past the array and ends in FinishHelp, as Skip does.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views.InputMethods;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using CrossCarrier.Enums;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier;
using CrossCarrier.Services;
using CrossCarrier.Model.Configuration;

using Newtonsoft.Json;

namespace CrossCarrier.Droid
{
  [Activity(Label = "InstructionalActivity", ScreenOrientation = ScreenOrientation.Portrait)]
  public class InstructionalActivity : BaseActivityNoActionBarActivity
  {
    Button skipButton;
    Button nextButton;
    ImageView mInstructionalImage;
    /// <summary>
    /// From the "CallingPage" extra; "Settings" makes FinishHelp just close, and any other value
    /// starts MainActivity.
    /// </summary>
    string callingPage;
    /// <summary>
    /// Index of the next image to show; the "counter" extra can start the sequence past 0.
    /// </summary>
    int counter;

    /// <summary>
    /// Drawable resource names, looked up by name at runtime in ReplaceImage.
    /// </summary>
    public static readonly String[] ImageFileNamesCommon = new String[] {
            "android_common_dashboard",
            "android_common_idcard",
            "android_common_medicine_cabinet",
            "android_common_search"
        };

    public static readonly String[] ImageFileNamesCandS = new String[] {
            "android_cands_dashboard_user_guide_overlay",
            "android_cands_id_cards_user_guide_overlay",
            "android_common_search"
        };

    // DORDEDEX Brand Instructional Images
    public static readonly String[] ImageFileNamesEandIUHC = new String[] {
            "android_dashboard_user_guide_overlay_dordedex_blue",
            "android_id_cards_user_guide_overlay_dordedex_blue",
            "android_medicine_cabinet_user_guide_overlay_dordedex_blue",
            "android_search_user_guide_overlay_dordedex_blue"
        };

    // Synevan Brand Instructional Images
    public static readonly String[] ImageFileNamesEandISynevan = new String[] {
            "android_dashboard_user_guide_overlay_synevan_orange",
            "android_id_cards_user_guide_overlay_synevan_orange",
            "android_medicine_cabinet_user_guide_overlay_synevan_orange",
            "android_search_user_guide_overlay_synevan_orange"
        };

    // Global Instructional Images
    public static readonly String[] ImageFileNamesGlobal = new String[] {
            "android_dashboard_user_guide_overlay_global",
            "android_id_cards_user_guide_overlay_global",
            "android_search_user_guide_overlay_global"
        };

    /// <summary>
    /// The image set chosen in OnCreate for this user.
    /// </summary>
    private string[] imagesArray;


    protected override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);
      this.SetContentView(Resource.Layout.help_page);

      callingPage = this.Intent.GetStringExtra("CallingPage") ?? "";
      counter = this.Intent.GetIntExtra("counter", 0);

      skipButton = (Button)this.FindViewById(Resource.Id.skip_button);
      nextButton = (Button)this.FindViewById(Resource.Id.next_button);
      mInstructionalImage = (ImageView)this.FindViewById(Resource.Id.help_screen_image_view);


      BrandManager.SetStandardPositiveButtonDrawable(nextButton, this);
      nextButton.SetBackgroundColor(BrandManager.GetPrimaryColor());
      nextButton.SetTextColor(Color.ParseColor("#ffffff"));
      nextButton.Text = Localization.SharedLocalization.GetString("Common_Next");
      skipButton.Text = Localization.SharedLocalization.GetString("Common_Skip");

      BrandManager.SetStandardNegativeButtonDrawable(skipButton, this); // temporary hack to make Skip button gray in code, CND do not see the skip button without this

      if (Configuration.SharedConfiguration.IsCandSUser()) {
        imagesArray = ImageFileNamesCandS;
        // Code for C&S only instructional images determination
      } else if (Configuration.SharedConfiguration.IsGlobalUser()) { // Code for Global only instructional images determination
        imagesArray = ImageFileNamesGlobal;
      } else if (Configuration.SharedConfiguration.IsEandIUser()) {
        if (Configuration.SharedConfiguration.GetBrand() == BrandType.Blue.ToString()) {
          imagesArray = ImageFileNamesEandISynevan;
        } else if (Configuration.SharedConfiguration.GetBrand() == BrandType.Select.ToString()) {
          imagesArray = ImageFileNamesEandIUHC;
        } else {  // Unknown brand
          imagesArray = ImageFileNamesCommon;
        }
      } else  { // Common Instructional Images
        imagesArray = ImageFileNamesCommon;
      }

      nextButton.Click += (a, b) => {
        ReplaceImage();
      };
      skipButton.Click += (a, b) => {
        FinishHelp();
      };
    }

    /// <summary>
    /// Because ReplaceImage also advances counter, each resume moves the sequence on by one image.
    /// </summary>
    protected override void OnResume()
    {
      // set image on orientation change
      ReplaceImage();
      base.OnResume();
    }

    /// <summary>
    /// With the three C&amp;S images: the first resume shows image 0 and sets counter to 1. Two
    /// Next presses show images 1 and 2, and the second hides Skip. Pressing Done then indexes
    /// position 3, the lookup throws, and the catch calls FinishHelp.
    /// </summary>
    private void ReplaceImage() {
      try {
        int imgResource = this.Resources.GetIdentifier(imagesArray[counter], "drawable", this.PackageName);
          mInstructionalImage.SetImageResource(imgResource);

          if (counter == imagesArray.Length - 1) {
            //Last image, change the next button to Done
            skipButton.Visibility = ViewStates.Gone;
            nextButton.Text = Localization.SharedLocalization.GetString("Common_Done");
          }
          counter++;
        } catch (Exception)  {
          FinishHelp();
        }
      }

    /// <summary>
    /// Records that the help has been seen, then either closes back to Settings or starts
    /// MainActivity.
    /// </summary>
    public void FinishHelp()
    {
      // track that instructional images have been shown once
      SharedPreferencesUtil.setInstructionPreference(this, true);

      if (callingPage == "Settings") {
        this.Finish();
      } else {
        Intent intent = new Intent(this, typeof(MainActivity));
        // ClearTask with NewTask starts MainActivity as the only activity in a fresh task, so Back
        // cannot return to the help screens.
        intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);

        this.StartActivity(intent);
        this.Finish();
      }
    }
  }
}
