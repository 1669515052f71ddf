/*
 * Converts a financial-balances JSON object into model objects for three account kinds: a list of
 * health savings accounts, one health reimbursement account and one flexible savings account. Each
 * static method reads the top-level "accounts" object and then its own child under it, copying
 * fields one by one into a new model instance. The methods share no state, so they can be called
 * in any order on the same JObject. Each catches every exception and then returns null, so callers
 * must check for null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using CrossCarrier.Model;

namespace CrossCarrier.Utilities
{
	public class DataUtilities
	{
		/// <summary>
		/// Builds one HealthSavingsAccount per element of accounts.hsaAccounts, in array order.
		/// </summary>
		public static List<HealthSavingsAccount> getHSAData(JObject finanicalBalancesJsonObj)
		{
			List<HealthSavingsAccount> hsaList = new List<HealthSavingsAccount>();
			try
			{
				
				// An empty hsaAccounts array skips the loop and yields an empty list, not null. A
				// missing "accounts" or "hsaAccounts" key, or an element that is not an object,
				// throws and leads to the null return.
				foreach (JObject hsaJsonObj in ((JArray)((JObject)finanicalBalancesJsonObj.GetValue("accounts")).GetValue("hsaAccounts")))
				{
					HealthSavingsAccount hsa = new HealthSavingsAccount();
					hsa.accountAccessEffectiveDate = (string)hsaJsonObj.GetValue("accountAccessEffectiveDate");
					hsa.bankLogo = (string)hsaJsonObj.GetValue("bankLogo");
					hsa.accountSource = (string)hsaJsonObj.GetValue("accountSource");
					hsa.accountType = (string)hsaJsonObj.GetValue("accountType");
					hsa.availableBalance = (string)hsaJsonObj.GetValue("availableBalance");
					hsa.bankDataEffectiveDate = (string)hsaJsonObj.GetValue("bankDataEffectiveDate");
					hsa.bankDescription = (string)hsaJsonObj.GetValue("bankDescription");
					// String casts give null for a missing key, but an int cast on a missing or
					// null value throws. So "code" and "bankId" are required on every element,
					// while the string fields are optional.
					hsa.code = (int)hsaJsonObj.GetValue("code");
					hsa.accesType = (string)hsaJsonObj.GetValue("accesType");
					hsa.codeName = (string)hsaJsonObj.GetValue("codeName");
					hsa.bankName = (string)hsaJsonObj.GetValue("bankName");
					hsa.bankId = (int)hsaJsonObj.GetValue("bankId");
					hsa.currentBalance = (string)hsaJsonObj.GetValue("currentBalance");
					hsa.invested = (string)hsaJsonObj.GetValue("invested");
					hsa.total = (string)hsaJsonObj.GetValue("total");
					hsaList.Add(hsa);
				}
				return hsaList;
			}
			catch (Exception e)
			{
				// The partly filled list is dropped. For example, if the second of two elements
				// lacks "code", the caller gets null and loses the first account too.
				return null;
			}
		}


		/// <summary>
		/// Reads accounts.hraAccount, which holds the current-year and prior-year blocks.
		/// </summary>
		public static HealthReimbursementAccount getHRAData(JObject financialBalancesJsonObj)
		{
			HealthReimbursementAccount hra = new HealthReimbursementAccount();
			try
			{
				JObject hraJsonObj = (JObject)((JObject)financialBalancesJsonObj.GetValue("accounts")).GetValue("hraAccount");
				hra.accountSource = (string)hraJsonObj.GetValue("accountSource");
				hra.accountType = (string)hraJsonObj.GetValue("accountType");

				// Both year blocks are required. If "hraPriorYear" is absent, the cast gives null
				// and the first read from it throws, so the whole result is null even when the
				// current year is complete.
				JObject hraCurrentYearJsonObj = (JObject)hraJsonObj.GetValue("hraCurrentYear");
				JObject hraPriorYearJsonObj = (JObject)hraJsonObj.GetValue("hraPriorYear");

				hra.beginningAmountCY = (string)hraCurrentYearJsonObj.GetValue("beginningAmount");
				hra.paidToDateCY = (string)hraCurrentYearJsonObj.GetValue("paidToDate");
				// planYear and code must be integers in both year blocks. The amounts are kept as
				// strings exactly as sent.
				hra.planYearCY = (int)hraCurrentYearJsonObj.GetValue("planYear");
				hra.remainingAmountCY = (string)hraCurrentYearJsonObj.GetValue("remainingAmount");
				hra.codeCY = (int)hraCurrentYearJsonObj.GetValue("code");

				hra.beginningAmountPY = (string)hraPriorYearJsonObj.GetValue("beginningAmount");
				hra.paidToDatePY = (string)hraPriorYearJsonObj.GetValue("paidToDate");
				hra.planYearPY = (int)hraPriorYearJsonObj.GetValue("planYear");
				hra.remainingAmountPY = (string)hraPriorYearJsonObj.GetValue("remainingAmount");
				hra.codePY = (int)hraPriorYearJsonObj.GetValue("code");

				return hra;
			}
			catch (Exception e)
			{
				// A partly filled object is never returned. On failure the caller sees only null.
				return null;
			}
		}

		/// <summary>
		/// Mirrors getHRAData for accounts.fsaAccount, but reads annualElectionAvailable and
		/// yearToDate in place of beginningAmount.
		/// </summary>
		public static FlexibleSavingsAccount getFSAData(JObject financialBalancesJsonObj)
		{
			FlexibleSavingsAccount fsa = new FlexibleSavingsAccount();
			try
			{
				JObject fsaJsonObj = (JObject)((JObject)financialBalancesJsonObj.GetValue("accounts")).GetValue("fsaAccount");
				fsa.accountSource = (string)fsaJsonObj.GetValue("accountSource");
				fsa.accountType = (string)fsaJsonObj.GetValue("accountType");


				// Both "fsaCurrentYear" and "fsaPriorYear" must be present, or the method returns
				// null.
				JObject fsaCurrentYearJsonObj = (JObject)fsaJsonObj.GetValue("fsaCurrentYear");
				JObject fsaPriorYearJsonObj = (JObject)fsaJsonObj.GetValue("fsaPriorYear");

				fsa.annualElectionAvailableCY = (string)fsaCurrentYearJsonObj.GetValue("annualElectionAvailable");
				fsa.paidToDateCY = (string)fsaCurrentYearJsonObj.GetValue("paidToDate");
				fsa.planYearCY = (int)fsaCurrentYearJsonObj.GetValue("planYear");
				fsa.remainingAmountCY = (string)fsaCurrentYearJsonObj.GetValue("remainingAmount");
				fsa.yearToDateCY = (string)fsaCurrentYearJsonObj.GetValue("yearToDate");
				fsa.codeCY = (int)fsaCurrentYearJsonObj.GetValue("code");

				fsa.annualElectionAvailablePY = (string)fsaPriorYearJsonObj.GetValue("annualElectionAvailable");
				fsa.paidToDatePY = (string)fsaPriorYearJsonObj.GetValue("paidToDate");
				fsa.planYearPY = (int)fsaPriorYearJsonObj.GetValue("planYear");
				fsa.remainingAmountPY = (string)fsaPriorYearJsonObj.GetValue("remainingAmount");
				fsa.yearToDatePY = (string)fsaPriorYearJsonObj.GetValue("yearToDate");
				fsa.codePY = (int)fsaPriorYearJsonObj.GetValue("code");

				return fsa;
			}
			catch (Exception e)
			{
				// Any cast or lookup failure above ends here and returns null.
				return null;
			}
		}
	}
}
