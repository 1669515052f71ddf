/*
 * Drives a step-by-step symptom questionnaire: Next and Previous read CurrentTemplate, which the
 * caller sets, to pick the following screen, from symptom list to member selection, then
 * optionally age and gender, then through workbox assets fetched from the service. WorkBox holds
 * the current server-side session and its asset objects, and currentAssetIndex walks that list
 * locally only on Recommendation screens. GetSymptomsList and the member or age branches of Next
 * assign jalteVexService and CTS, and later calls reuse them, so those calls must come first.
 * Clear resets the selection and the workbox so the flow restarts at the symptom list.
 * GetFakeSymptomsList and GetTestAsset read embedded JSON resources instead of calling the
 * service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.JalteVex.Model;
using CrossCarrier.Enums;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using JalteVexTemplate = CrossCarrier.JalteVex.AskMayoTemplate;
using IJalteVexService = CrossCarrier.Services.IAskMayoService;

namespace CrossCarrier.JalteVex
{
	public class JalteVexManagerAndroid
	{
		/// <summary>
		/// Filled by GetMembersListApiCall, with "Myself" first and "Other/Anonymous" last.
		/// </summary>
		public List<Dependent> Members;

		IDependentsService memberPlanSvc;
		IJalteVexService jalteVexService;
		/// <summary>
		/// Replaced when a new flow starts; later GetNext and GetPrevious calls pass its token, so
		/// one of the creating calls must have run before them.
		/// </summary>
		CancellationTokenSource CTS;

		public Dependent SelectedDepedent { get; set; }
		string selectedDependentAge;
		public Symptom SelectedSymptom { get; set; }
		public JalteVexTemplate CurrentTemplate { get; set; }
		public AssetItem CurrentAssetItem { get; set; }
		public ApWorkbox WorkBox { get; set; }
		public ApAssetAnswer apAssetAnswer { get; set; }

		public JalteVexResultManager ResultManager { get; set; }

		/// <summary>
		/// Position in WorkBox.ap_assetObjects; set to 0 when a new workbox arrives, and moved up
		/// or down only on Recommendation screens.
		/// </summary>
		public int currentAssetIndex { get; set; }

		public JalteVexManagerAndroid()
		{
		}

		public async Task<AssetItem> Next()
		{
			AssetItem response = new AssetItem();
			// First call, with no template and no symptom. If a symptom is already set while the
			// template is None, control falls through to the workbox branches below.
			if (CurrentTemplate == JalteVexTemplate.None && SelectedSymptom == null)
			{
				response.Template = JalteVexTemplate.SymptomList;
			}
			else if (CurrentTemplate == JalteVexTemplate.SymptomList)
			{
				response.Template = JalteVexTemplate.MemberSelection;
			}
			else if (CurrentTemplate == JalteVexTemplate.Recommendation)
			{
				// count is an int?, and comparing null with a number is false, so a missing
				// workbox or list takes the restart path. With 3 assets at index 1, 3 > 2 and
				// index 2 is shown; at index 2, 3 > 3 is false, so the flow clears and restarts.
				var count = WorkBox?.ap_assetObjects?.Count;
				if (count > currentAssetIndex + 1)
				{
					response = WorkBox.ap_assetObjects[++currentAssetIndex];
				}
				else
				{
					Clear();
					response.Template = JalteVexTemplate.SymptomList;
				}
			}
			else
			{
				if (CurrentTemplate == JalteVexTemplate.MemberSelection)
				{

					// Matches the sentinel member added by GetMembersListApiCall; an anonymous
					// person needs the age and gender screen before a workbox can be created.
					if (SelectedDepedent.firstName == "Other/Anonymous")
					{
						response.Template = JalteVexTemplate.AgeGenderSelection;
					}
					else
					{
						var age = GetUserAge();
						// Set to an empty instance before the request, so if no data comes back
						// WorkBox stays non-null and a later Next takes the GetNext branch rather
						// than the WorkBox == null branch.
						WorkBox = new ApWorkbox();
						jalteVexService = App.Resolve<IJalteVexService>();
						CTS = new CancellationTokenSource();
						var result = await jalteVexService.CreateWorkBox(CTS.Token, SelectedSymptom.ID, "myself", age, SelectedDepedent.gender.ToString());
						if (result.Data != null)
						{
							WorkBox = JsonConvert.DeserializeObject<ApWorkbox>(result.Data);
							// The index is not reset here; it is 0 after construction or Clear.
							response = WorkBox.ap_assetObjects[currentAssetIndex];
						}
						else
						{
							return null;
						}
					}
				}
				else if (CurrentTemplate == JalteVexTemplate.AgeGenderSelection)
				{
					// GetUserAge uses the dependent's age field when set, otherwise computes it
					// from dateOfBirth.
					var age = GetUserAge();
					jalteVexService = App.Resolve<IJalteVexService>();
					CTS = new CancellationTokenSource();
					var result = await jalteVexService.CreateWorkBox(CTS.Token, SelectedSymptom.ID, "other", age, SelectedDepedent.gender.ToString());
					if (result.Data != null)
					{
						WorkBox = JsonConvert.DeserializeObject<ApWorkbox>(result.Data);
						response = WorkBox.ap_assetObjects[currentAssetIndex];
					}
					else
					{
						return null;
					}
				}
				else if (WorkBox == null)
				{
					// Creates a workbox with empty patient fields and reuses the service and token
					// source, so an earlier call must have set them.
					var workboxResult = await jalteVexService.CreateWorkBox(CTS.Token, SelectedSymptom.ID, "", "", "");
					if (workboxResult.Data != null)
					{
						WorkBox = JsonConvert.DeserializeObject<ApWorkbox>(workboxResult.Data);
						currentAssetIndex = 0;
						response = WorkBox.ap_assetObjects[currentAssetIndex];
					}
					else
					{
						return null;
					}
				}
				else
				{
					// ResultManager gathers the answers from the current workbox, is serialized
					// whole and sent with the workbox id; the reply is a new workbox whose first
					// asset is shown.
					ResultManager.SetupResult(WorkBox);
					var resultString = JsonConvert.SerializeObject(ResultManager);
					var result = await jalteVexService.GetNext(CTS.Token, WorkBox.id, resultString);


					if (result.Data != null)
					{
						WorkBox = JsonConvert.DeserializeObject<ApWorkbox>(result.Data);
						currentAssetIndex = 0;
						response = WorkBox.ap_assetObjects[currentAssetIndex];
					}
					else
					{
						return null;
					}
				}
			}

			return response;
		}

		public async Task<AssetItem> Previous()
		{
			AssetItem response = new AssetItem();

			// On Recommendation screens, steps back locally through the already fetched list while
			// the index is above 0.
			if (CurrentTemplate == JalteVexTemplate.Recommendation && currentAssetIndex > 0)
			{
				response = WorkBox.ap_assetObjects[--currentAssetIndex];
			}
			else if (CurrentTemplate != JalteVexTemplate.AgeGenderSelection && CurrentTemplate != JalteVexTemplate.MemberSelection && !CurrentAssetItem.is_first_in_path)
			{
				var result = await jalteVexService.GetPrevious(CTS.Token, WorkBox.id);
				if (result.Data != null)
				{
					WorkBox = JsonConvert.DeserializeObject<ApWorkbox>(result.Data);
					if (WorkBox.ap_assetObjects?.Count > 0)
					{
						response = WorkBox.ap_assetObjects[0];
					}
					else
					{
						return null;
					}
				}
				else
				{
					return null;
				}
			}
			else
			{
				if (CurrentAssetItem.is_first_in_path)
				{
					// Returns to the symptom list without Clear, so the symptom and dependent stay
					// selected.
					response.Template = JalteVexTemplate.SymptomList;
				}
				else if (CurrentTemplate == JalteVexTemplate.AgeGenderSelection)
				{
					response.Template = JalteVexTemplate.MemberSelection;

				}
				else if (CurrentTemplate == JalteVexTemplate.MemberSelection)
				{
					// Leaving member selection drops the symptom, dependent and workbox so the
					// next pass starts over.
					response.Template = JalteVexTemplate.SymptomList;
					Clear();
				}
				else
				{
					var result = await jalteVexService.GetPrevious(CTS.Token, WorkBox.id);
					if (result.Data != null)
					{
						WorkBox = JsonConvert.DeserializeObject<ApWorkbox>(result.Data);
						response = WorkBox.ap_assetObjects[0];
					}
					else
					{
						return null;
					}
				}
			}


			return response;

		}


		/// <summary>
		/// Deserialization errors end in the catch and give null, because the Error callback does
		/// not mark them handled.
		/// </summary>
		public async Task<List<Symptom>> GetFakeSymptomsList()
		{
			var jsonString = string.Empty;
			var assembly = typeof(JalteVexManagerAndroid).GetTypeInfo().Assembly;
			Stream stream = assembly.GetManifestResourceStream("DorvoVio.JalteVex.JSONData.SymptomsList.json");
			using (var sr = new StreamReader(stream))
				jsonString = await sr.ReadToEndAsync().ConfigureAwait(false);

			SymptomsResponseObject symptomsResponse;
			try
			{
				symptomsResponse = JsonConvert.DeserializeObject<SymptomsResponseObject>(jsonString, new JsonSerializerSettings
				{ Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args) { } });
			}
			catch (Exception)
			{
				symptomsResponse = null;
			}


			return symptomsResponse?.SymptomsList;

		}

		/// <summary>
		/// Resolves the service and a fresh token source, setting up state that Next later relies
		/// on. The result is null when the response has no data.
		/// </summary>
		public async Task<List<Symptom>> GetSymptomsList()
		{
			jalteVexService = App.Resolve<IJalteVexService>();
			CTS = new CancellationTokenSource();
			var response = await jalteVexService.GetSymptoms(CTS.Token);
			return response.Data?.SymptomsList;
		}

		/// <summary>
		/// Service failures are swallowed and the list falls back to empty; "Myself" is then built
		/// from the shared user configuration at index 0 and "Other/Anonymous" appended. For
		/// example, 2 returned dependents give 4 entries.
		/// </summary>
		public async Task GetMembersListApiCall()
		{
			if (Members == null)
			{
				Members = new List<Dependent>();
			}
			CTS = new CancellationTokenSource();

			try
			{


				memberPlanSvc = App.Resolve<IDependentsService>();
				var response = await memberPlanSvc.GetDependents(CTS.Token);
				Members = response?.Data?.dependents;

			}
			catch (Exception)
			{


			}


			if (Members == null)
			{
				Members = new List<Dependent>();
			}

			var memberUser = new Dependent
			{
				dateOfBirth = Configuration.SharedConfiguration.User.DateOfBirth,
				firstName = "Myself",
				lastName = "",
				gender = Configuration.SharedConfiguration.User.Gender.ToString(),
				dependentSeqNbr = Configuration.SharedConfiguration.User.MemberUniqueSequenceNumber
			};

			var memberOther = new Dependent
			{
				firstName = "Other/Anonymous",
				lastName = "",
				gender = GenderType.Unknown.ToString(),
				dependentSeqNbr = "-001"
			};
			Members.Insert(0, memberUser);
			Members.Add(memberOther);
		}

		/// <summary>
		/// SelectedDepedent must be non-null.
		/// </summary>
		public string GetUserAge()
		{
			string age;
			if (string.IsNullOrEmpty(SelectedDepedent.age))
			{
				age = DateUtilities.GetAge(DateTime.Now, SelectedDepedent.dateOfBirth);
			}
			else
			{
				age = SelectedDepedent.age;
			}
			return age;
		}

		/// <summary>
		/// Maps the requested template to an embedded JSON file; any other template falls back to
		/// the StandardMCMA file.
		/// </summary>
		public async Task<AssetItem> GetTestAsset(JalteVexTemplate requestedType, bool isFirstInPath, bool isLastInPath)
		{
			if (WorkBox == null)
			{
				WorkBox = new ApWorkbox();
			}
			try
			{
				var jsonString = string.Empty;
				switch (requestedType)
				{
					case JalteVexTemplate.StandardMCSA:
						jsonString = "DorvoVio.JalteVex.JSONData.StandardMCSA.json";
						break;
					case JalteVexTemplate.StandardMCSASet:
						jsonString = "DorvoVio.JalteVex.JSONData.StandardMCSASet.json";
						break;
					case JalteVexTemplate.StandardMCMA:
						jsonString = "DorvoVio.JalteVex.JSONData.StandardMCMA.json";
						break;
					case JalteVexTemplate.StandardMCMASet:
						jsonString = "DorvoVio.JalteVex.JSONData.StandardMCMASet.json";
						break;
					case JalteVexTemplate.StandardYesNo:
						jsonString = "DorvoVio.JalteVex.JSONData.StandardYesNo.json";
						break;
					case JalteVexTemplate.Form:
						jsonString = "DorvoVio.JalteVex.JSONData.Form3.json";
						break;
					case JalteVexTemplate.FormQuestionText:
						jsonString = "DorvoVio.JalteVex.JSONData.FormQuestionText.json";
						break;
					case JalteVexTemplate.FormQuestionValue:
						jsonString = "DorvoVio.JalteVex.JSONData.FormQuestionValueWeeksDays.json";
						break;
					case JalteVexTemplate.QuestionText:
						jsonString = "DorvoVio.JalteVex.JSONData.QuestionText.json";
						break;
					case JalteVexTemplate.QuestionValue:
						jsonString = "DorvoVio.JalteVex.JSONData.QuestionValue.json";
						break;
					case JalteVexTemplate.Recommendation:
						jsonString = "DorvoVio.JalteVex.JSONData.Recommendation.json";
						break;
					case JalteVexTemplate.Report:
						jsonString = "DorvoVio.JalteVex.JSONData.Report.json";
						break;
					case JalteVexTemplate.Stop:
						jsonString = "DorvoVio.JalteVex.JSONData.Stop.json";
						break;
					case JalteVexTemplate.HotSpot:
						jsonString = "DorvoVio.JalteVex.JSONData.HotSpot.json";
						break;
					default:
						jsonString = "DorvoVio.JalteVex.JSONData.StandardMCMA.json";
						break;

				}
				var stringdata = string.Empty;
				var assembly = typeof(JalteVexManagerAndroid).GetTypeInfo().Assembly;
				Stream stream = assembly.GetManifestResourceStream(jsonString);
				using (var sr = new StreamReader(stream))
					stringdata = await sr.ReadToEndAsync().ConfigureAwait(false);




				// This Error callback marks each error handled, so a bad member is skipped instead
				// of throwing. A missing resource or an empty asset list throws and is turned into
				// null by the catch.
				WorkBox = JsonConvert.DeserializeObject<ApWorkbox>(stringdata, new JsonSerializerSettings
				{ Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args) { args.ErrorContext.Handled = true; } });
				// The path flags are overwritten with the arguments so the is_first_in_path check
				// in Previous can be tried with test data.
				CurrentAssetItem = WorkBox.ap_assetObjects[0];
				CurrentAssetItem.is_first_in_path = isFirstInPath;
				CurrentAssetItem.is_last_in_path = isLastInPath;
				return CurrentAssetItem;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Leaves CurrentTemplate, Members, ResultManager, the service and CTS untouched.
		/// </summary>
		public void Clear()
		{
			SelectedSymptom = null;
			SelectedDepedent = null;
			WorkBox = null;
			currentAssetIndex = 0;

		}
	}
}
