/*
 * Collects a member's first name, last name, phone and email for a new order and passes them to
 * the next step. After the layout is inflated, SetUpReferencesUI binds the views and wires the
 * handlers, and then SetupUI fills in hints and texts. Two text-change handlers insert and remove
 * " - " separators in the phone field as the user types, keeping the previous text between events.
 * Next, or the Go key on the email field, validates the fields in order; if all pass, it stores a
 * fresh MOMOrderDetail with one MemberInfoList in the shared DataHolder and starts
 * MomsOntheMoveCreateMomActivity, while Cancel clears that holder instead.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using CrossCarrier.DataHolder;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Utilities;
using static CrossCarrier.Utilities.Format;

namespace CrossCarrier.Droid
{
	public class MomsOnTheMoveCreateFragment : Fragment
	{
		View view;
		TextView orderTitle, orderInfo;
		TextView firstNameLabel, lastNameLabel, phoneNumberLabel, emailLabel;
		Button nextMomsButton, cancelMomsButton;
		EditText firstName, lastName, phoneNumberEditText, email;
		TextView desc1, desc2;
		/// <summary>
		/// Phone field text captured just before each edit; AfterTextChanged compares its length
		/// with the new text to tell typing from deleting.
		/// </summary>
		string beforeText;
		/// <summary>
		/// Shared singleton through which the entered member reaches later screens.
		/// </summary>
		DataHolder.DataHolder dataHolder = DataHolder.DataHolder.Instance;

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// attachToRoot is false because the fragment manager adds the returned view to the
			// container itself.
			view = inflater.Inflate(Resource.Layout.MomsOnTheMoveCreate, container, false);

			// The views must be found before SetupUI assigns their hints and texts.
			SetUpReferencesUI();

			SetupUI();

			return view;
		}

		public override void OnResume()
		{
			base.OnResume();
			Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:moms on the move:create new order", AdobeAnalyticsHelper.CreateAnalyticDictionary(true,"dordedex:health4me:moms on the move:create new order"));
		}


		private void SetUpReferencesUI()
		{
			orderTitle = view.FindViewById<TextView>(Resource.Id.InfoTitle);
			orderInfo = view.FindViewById<TextView>(Resource.Id.desc);

			firstNameLabel = view.FindViewById<TextView>(Resource.Id.TextviewFirstName);
			lastNameLabel = view.FindViewById<TextView>(Resource.Id.TextviewLastName);
			phoneNumberLabel = view.FindViewById<TextView>(Resource.Id.TextviewPhoneNumber);
			emailLabel = view.FindViewById<TextView>(Resource.Id.TextviewEmail);

			firstName = view.FindViewById<EditText>(Resource.Id.FirstNameEditText);
			lastName = view.FindViewById<EditText>(Resource.Id.LastNameEditText);
			phoneNumberEditText = view.FindViewById<EditText>(Resource.Id.PhoneNumberEditText);
			email = view.FindViewById<EditText>(Resource.Id.EmailEditText);
			desc1 = view.FindViewById<TextView>(Resource.Id.desc1);
			desc2 = view.FindViewById<TextView>(Resource.Id.desc2);
			nextMomsButton = view.FindViewById<Button>(Resource.Id.nextMomsButton);
			cancelMomsButton = view.FindViewById<Button>(Resource.Id.cancelMomsButton);

			nextMomsButton.Click += NextMomsButton_Click;
			cancelMomsButton.Click += CancelMomsButton_Click;

			phoneNumberEditText.BeforeTextChanged += PhoneNumberEditText_BeforeTextChanged;
			phoneNumberEditText.AfterTextChanged += PhoneNumberEditText_AfterTextChanged;

			BrandManager.SetStandardPositiveButtonDrawable(nextMomsButton, Activity);
			BrandManager.SetStandardNegativeButtonDrawable(cancelMomsButton, Activity);

			// The email field's editor action can submit the form the same way the Next button
			// does.
			email.EditorAction += SubmitOnEmailButtonClicked;

			SetTextColors();
		}

		private void SetTextColors()
		{
			// Labels get the darker shade and input text and descriptions the lighter one; the
			// phone field keeps its default color.
			var darkGreyColor = Android.Graphics.Color.ParseColor("#333333");
			var greyColor = Android.Graphics.Color.ParseColor("#4d4d4d");
			orderTitle.SetTextColor(darkGreyColor);
			orderInfo.SetTextColor(darkGreyColor);
			firstNameLabel.SetTextColor(darkGreyColor);
			lastNameLabel.SetTextColor(darkGreyColor);
			phoneNumberLabel.SetTextColor(darkGreyColor);
			emailLabel.SetTextColor(darkGreyColor);
			firstName.SetTextColor(greyColor);
			lastName.SetTextColor(greyColor);
			email.SetTextColor(greyColor);
			desc1.SetTextColor(greyColor);
			desc2.SetTextColor(greyColor);

		}



		private void SetupUI()
		{
			//Localized Strings
			firstName.Hint = Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_FirstNameExample");
			lastName.Hint = Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_LastNameExample");
			phoneNumberEditText.Hint = Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_PhoneNumberExample");
			email.Hint = Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_EmailExample");

			desc1.Text = Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_InternationalOrderText");
			// The international-order text is filled in but hidden.
			desc1.Visibility = ViewStates.Gone;
			desc2.Text = Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_InformationDisclaimerText");

		}

		private void NextMomsButton_Click(object sender, EventArgs e)
		{	
			if (ValidateFields())
			{
				SetValuesToDataObject();
				Intent intent = new Intent(this.Activity, typeof(MomsOntheMoveCreateMomActivity));
				StartActivity(intent);
			}
		}

		private void CancelMomsButton_Click(object sender, EventArgs e)
		{
			// Discards any partly built order, then ClearTop brings back the existing orders
			// screen and finishes the activities above it in the task.
			dataHolder.ClearMomOrderDetails();
			Intent intent = new Intent(this.Activity, typeof(MomsOnTheMoveOrdersActivity));
			intent.AddFlags(ActivityFlags.ClearTop);
			StartActivity(intent);
		}


		public bool ValidateFields()
		{
			bool valid = false;
			// && stops at the first failure, so only that field gets an error and focus. The order
			// is first name, last name, phone presence, email, then phone format; for example, an
			// empty last name together with a bad email flags only the last name.
			if (CheckNullForEditText(firstName) && CheckNullForEditText(lastName) && CheckNullForEditText(phoneNumberEditText) && ValidateEmail(email)
				 && ValidatePhoneNumber(phoneNumberEditText))
			{
				valid = true;
			}
			return valid;
		}

		public void SetValuesToDataObject()
		{
			MemberInfoList member = new MemberInfoList();
			member.firstName = firstName.Text;
			member.lastName = lastName.Text;
			// The phone number goes through PhoneNumber.ExtractDigits, while the other fields are
			// stored as typed.
			member.phoneNumber = PhoneNumber.ExtractDigits(phoneNumberEditText.Text);
			member.emailAddress = email.Text;

			member.employeeId = Configuration.SharedConfiguration.GetEmployeeID();
			member.memberId = Configuration.SharedConfiguration.GetMemberId();
			member.countryCode = Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_CountryCode");

			// Replaces any earlier order detail in the holder, so each pass through Next starts
			// over with exactly one member.
			DataHolder.DataHolder.Instance.momsOnTheMove = new MOMOrderDetail();
			DataHolder.DataHolder.Instance.momsOnTheMove.memberInfo = new System.Collections.Generic.List<MemberInfoList>();
			DataHolder.DataHolder.Instance.momsOnTheMove.memberInfo.Add(member);

		}

		/// <summary>
		/// Inserts separators while typing: at length 3, "555" becomes "555 - " (6), and at length
		/// 9, "555 - 123" becomes "555 - 123 - " (12). Lengths 4 and 10 cover a character arriving
		/// where a separator belongs, so "5551" becomes "555 - 1". Setting Text fires both events
		/// again, but the new lengths (6, 7, 12, 13) match no branch, so nothing loops, and the
		/// cursor is moved to the end each time.
		/// </summary>
		private void PhoneNumberEditText_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
		{

			if (beforeText.Length < phoneNumberEditText.Text.Length)
			{
				if (phoneNumberEditText.Text.Length == 3 || phoneNumberEditText.Text.Length == 9)
				{
					phoneNumberEditText.Text = phoneNumberEditText.Text + " - ";
					phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
				}
				else if (phoneNumberEditText.Text.Length == 4)
				{
					String string1 = phoneNumberEditText.Text.Insert(3, " - ");
					phoneNumberEditText.Text = string1;
					phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
				}
				else if (phoneNumberEditText.Text.Length == 10)
				{
					String string1 = phoneNumberEditText.Text.Insert(9, " - ");
					phoneNumberEditText.Text = string1;
					phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
				}
			}
			else if (beforeText.Length > phoneNumberEditText.Text.Length)
			{
				// Deleting into a separator drops it along with the digit before it: "555 -" (5)
				// becomes "55", and "555 - 123 -" (11) becomes "555 - 12".
				if (phoneNumberEditText.Text.Length == 5 || phoneNumberEditText.Text.Length == 11)
				{
					phoneNumberEditText.Text = phoneNumberEditText.Text.Remove(phoneNumberEditText.Text.Length - 3);
					phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);


				}
				else if (phoneNumberEditText.Text.Length == 0)
				{
					// Emptying the field also removes the phone number kept in shared preferences.
					SharedPreferencesUtil.DeletePhoneNumber(Activity);
				}

			}


		}

		private void PhoneNumberEditText_BeforeTextChanged(object sender, Android.Text.TextChangedEventArgs e)
		{
			// Runs before every change, including the ones AfterTextChanged makes itself, so the
			// comparison sees the text as it was just before that change.
			beforeText = ((EditText)sender).Text;

		}

		/// <summary>
		/// Requires at least two characters, so "Al" passes and "A" fails; on failure the error is
		/// shown on the field and focus moves there.
		/// </summary>
		private Boolean CheckNullForEditText(EditText editText)
		{
			bool valid;
			if (string.IsNullOrEmpty(editText.Text))
			{
				editText.Error = "Required field.";
				editText.RequestFocus();
				valid = false;
			}
			else if (editText.Text.Length < 2)
			{
				editText.Error = "Requires at least 2 characters.";
				editText.RequestFocus();
				valid = false;
			}
			else
			{
				valid = true;
			}
			return valid;
		}


		private Boolean ValidatePhoneNumber(EditText editText)
		{
			bool valid = true;
			// Checks the text as displayed, with separators included.
			if (!PhoneNumber.IsValid(editText.Text, false))
			{
				editText.Error = "Invalid Phone Number.";
				editText.RequestFocus();
				valid = false;

			}

			return valid;
		}

		/// <summary>
		/// A light check: at least three characters and an @ anywhere, so "a@b" passes, "ab" fails
		/// on length and "abc" fails for lacking @.
		/// </summary>
		private Boolean ValidateEmail(EditText editText)
		{
			bool valid;
			if (string.IsNullOrEmpty(editText.Text))
			{
				editText.Error = "Required field.";
				editText.RequestFocus();
				valid = false;
			}
			else if (editText.Text.Length < 3)
			{
				editText.Error = "Invalid email address.";
				editText.RequestFocus();
				valid = false;
			}
			else if (!editText.Text.Contains("@"))
			{
				editText.Error = "Invalid email address.";
				editText.RequestFocus();
				valid = false;
			}
			else
			{
				valid = true;
			}
			return valid;
		}
		private void SubmitOnEmailButtonClicked(object sender, TextView.EditorActionEventArgs e)
		{

			// Any other editor action, such as Done or Next, is ignored here.
			if (e.ActionId == ImeAction.Go)
			{
				if (ValidateFields())
				{
					SetValuesToDataObject();
					Intent intent = new Intent(this.Activity, typeof(MomsOntheMoveCreateMomActivity));
					StartActivity(intent);
				}
			}
		}
	}




}
