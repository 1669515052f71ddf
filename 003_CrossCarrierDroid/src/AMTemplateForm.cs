/*
 * Builds a form with one child question view per question inside a container and tracks whether
 * each question is answered. Each child raises its own enable event, and GatherResults stores that
 * question's flag by position. The form then raises its own event with the combined flag and a
 * freshly built result manager. Questions are matched to child views by index, so assetsList and
 * the container's children are read side by side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CrossCarrier.JalteVex;
using CrossCarrier.JalteVex.Model;
using XamSvg;
using Android.Views;
using Android.Widget;
using Android.OS;
using Com.Adobe.Mobile;

using Android.App;
using Android.Content;
using Android.Runtime;
using SQLite.Net;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
	public class AMTemplateForm : Android.Widget.LinearLayout
	{
		Activity context;
		View parentView;
		AssetItem assetItemForm;
		ApAssetForm apAssetForm;
		JalteVexManagerAndroid askMayoManager;
		LinearLayout formContainerLayout;
		List<AssetItem> assetsList;
		List<ApAssetQuestionBase> baseAssetList;
		Dictionary<string, Object> question_results;
		List<bool> validateAllResults;

		/// <summary>
		/// Gets or sets a value indicating whether this instance is enable next button.
		/// </summary>
		/// <value><c>true</c> if this instance is enable next button; otherwise, <c>false</c>.</value>
		public bool IsEnableNextButton { get; set; }

		/// <summary>
		/// Occurs when enable next button.
		/// </summary>
		public event EventHandler<AskSelnelioEventArgs> EnableNextButton;

		public AMTemplateForm(Activity inContext, AssetItem inAssetItem) : base(inContext)
		{
			this.context = inContext as Activity;
			this.assetItemForm = inAssetItem;
			this.apAssetForm = assetItemForm.AssetObject_Form;
			this.baseAssetList = apAssetForm.ap_questions;

			var inflater = (LayoutInflater)context.GetSystemService(Activity.LayoutInflaterService);
			parentView = inflater.Inflate(Resource.Layout.am_tmpl_form, null);
			formContainerLayout = parentView.FindViewById<LinearLayout>(Resource.Id.layout_form_container);

			validateAllResults = new List<bool>();
			assetsList = new List<AssetItem>();

			// A false entry is added before the child view is created, because the child fires its
			// event at once and GatherResults writes into that index.
			for (var i = 0; i < apAssetForm.ap_questions.Count; i++)
			{
				validateAllResults.Add(false);
				var assetItem = new AssetItem(apAssetForm.ap_questions[i]);
				assetsList.Add(assetItem);
				SetNextTemplate(assetItem, i);
			}

			this.AddView(parentView);
		}

		public void SetNextTemplate(AssetItem assetItem, int position)
		{
			// A question that is neither standard nor a value question gets no view.
			if (assetItem.AssetObject_QuestionStandard != null || assetItem.Template == AskMayoTemplate.Standard)
			{
				SetStandardTemplate(assetItem, position);
			}
			else if (assetItem.AssetObject_QuestionValue != null || assetItem.Template == AskMayoTemplate.QuestionValue)
			{
				SetQuestionValueTemplate(assetItem, position);
			}
		}

		void SetQuestionValueTemplate(AssetItem assetItem, int position)
		{
			var templateQuestionValue = new AMTemplateQuestionValue(context, assetItem);
			templateQuestionValue.Position = position;
			DisplayUtils.SetListViewHeightBasedOnChildren(this.context, templateQuestionValue.measureUnitValuesListView);
			// Subscribing before firing records the new question's current state at once, before
			// the view is added to the container.
			templateQuestionValue.EnableNextButton += GatherResults;
			templateQuestionValue.FireEnableNextEvent();
			formContainerLayout.AddView(templateQuestionValue);
		}

		void SetStandardTemplate(AssetItem assetItem, int position)
		{
			var standardQuestionTemplate = new AMTemplateStandardQuestion(context, assetItem);
			standardQuestionTemplate.Position = position;
			DisplayUtils.SetListViewHeightBasedOnChildren(this.context, standardQuestionTemplate.answersListView);
			standardQuestionTemplate.EnableNextButton += GatherResults;
			standardQuestionTemplate.CheckEnableButtonStatus();
			formContainerLayout.AddView(standardQuestionTemplate);
		}

		void GatherResults(object sender, AskSelnelioEventArgs args)
		{
			// The form is enabled only when every stored flag is true. Flags true and false give
			// false, and a form with no questions gives true.
			validateAllResults[args.Position] = args.IsNextButtonEnabled;
			IsEnableNextButton = !validateAllResults.Where(arg => arg == false).Any(); 
			FireEnableNextEvent();
		}

		public CrossCarrier.JalteVex.JalteVexResultManager CreateResults()
		{
			// A new dictionary is built on each call, so each result reflects the answers held by
			// the child views at that moment. A repeated question id would make Add throw.
			question_results = new Dictionary<string, object>();

			// During construction this loop sees only the children already added, since each child
			// fires before it is added.
			for (var i = 0; i < formContainerLayout.ChildCount; i++)
			{
				View view = formContainerLayout.GetChildAt(i); 
				if (assetsList[i].Template == AskMayoTemplate.Standard)
				{
					var assetItem = (view as AMTemplateStandardQuestion).assetItem;
					question_results.Add(assetsList[i].AssetObject_QuestionStandard.id, assetItem.AssetObject_QuestionStandard.ap_result);
				}
				else if (assetsList[i].Template == AskMayoTemplate.QuestionValue)
				{
					var assetItem = (view as AMTemplateQuestionValue).assetItem;
					question_results.Add(assetsList[i].AssetObject_QuestionValue.id, assetItem.AssetObject_QuestionValue.ap_result);
				}
			}
			var assetResult = new JalteVexFormResultAsset();
			assetResult.id = apAssetForm.id;

			var result = new JalteVexFormResult();
			result.root_ap_asset_id = apAssetForm.id;
			result.question_results = question_results;

			assetResult.ap_result = result;

			var amManager = new JalteVexResultManager();
			amManager.AddAsset(assetResult);

			return amManager;
		}

		public void FireEnableNextEvent()
		{
			var args = new AskSelnelioEventArgs();
			args.IsNextButtonEnabled = IsEnableNextButton;
			// Results are rebuilt on every fire, even when no handler is attached.
			args.ResultManager = CreateResults();
			if(EnableNextButton != null)
				EnableNextButton(this, args);
		}
	}
}
