/*
 * Sets up the view for a table of standard questions. It inflates the layout, finds the container
 * for table rows, and keeps the table asset and the manager. The constructor adds the inflated
 * layout but places nothing in the container.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using CrossCarrier.JalteVex.Model;

namespace CrossCarrier.Droid
{
    public class AMTemplateStandardTable : Android.Widget.LinearLayout
    {
        Android.App.Activity context;
        View parentView;
        AssetItem assetItem;

        LinearLayout standardTableContainerLayout;

        ApAssetQuestionStandardTable standardTableAsset;
        List<ApAssetQuestionStandard> standardAssetList;
        CrossCarrier.JalteVex.JalteVexManagerAndroid askMayoManager;

        public AMTemplateStandardTable(Android.App.Activity inContext, AssetItem inAssetItem, CrossCarrier.JalteVex.JalteVexManagerAndroid inManager) : base(inContext)
        {
            context = inContext;
            assetItem = inAssetItem;
            askMayoManager = inManager;
            // The table asset is read from the item once; a null value is only stored, not
            // checked.
            standardTableAsset = assetItem.AssetObject_QuestionStandardTable;

            var inflater = (LayoutInflater)context.GetSystemService(Android.App.Activity.LayoutInflaterService);
            parentView = inflater.Inflate(Resource.Layout.am_tmpl_question_standard_table, null);

            standardTableContainerLayout = parentView.FindViewById<LinearLayout>(Resource.Id.standard_table_container_layout);
            this.AddView(parentView);
        }
    }
}
