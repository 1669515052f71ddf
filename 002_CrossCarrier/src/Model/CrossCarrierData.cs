/*
 * Loads member and prescription-order data from JSON resources embedded in the assembly into one
 * lazily created, process-wide instance, and groups orders under dated headers for display. The
 * constructor does all the reading. After that, the getters return the stored lists themselves,
 * not copies. GetRxOrdersHeaders uses GetRxIndex as the grouping key and GetRxDisplayAs as the
 * label.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Autofac;

using Newtonsoft.Json;

using CrossCarrier.Localizations;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Utilities;
using System.Linq;

namespace CrossCarrier.Model
{
	public sealed class CrossCarrierData
	{
		private static volatile CrossCarrierData sharedData;
		private static object syncRoot = new Object();

		string _json;

		private CrossCarrierData()
		{
			var assembly = typeof(CrossCarrierData).GetTypeInfo().Assembly;
			using (StreamReader reader = new StreamReader(assembly.GetManifestResourceStream("CrossCarrier.Model.JSONData.VelraTo_Members.json")))
			{
				_json = reader.ReadToEnd();
			}

			_members = JsonConvert.DeserializeObject<List<Member>>(_json);

			using (StreamReader reader = new StreamReader (assembly.GetManifestResourceStream (
				"CrossCarrier.Model.JSONData.RxOrders.json"))) 
			{
				var rxJson = reader.ReadToEnd ();

				_rxOrders = JsonConvert.DeserializeObject<List<RxOrder>> (rxJson);
			}
		}

				/// <summary>
				/// Double-checked locking. The unlocked null test skips the lock once the instance
				/// exists. The second test inside the lock stops two threads that both saw null
				/// from each building one. Volatile makes the finished instance visible to other
				/// threads. If the constructor throws, for example when a resource is missing and
				/// StreamReader gets a null stream, the field stays null and the next access tries
				/// again.
				/// </summary>
				public static CrossCarrierData SharedData
				{
					get
					{
						if (sharedData == null)
						{
							lock (syncRoot)
							{
								if (sharedData == null) sharedData = new CrossCarrierData();
							}
						}
						return sharedData;
					}
				}

		public List<Member> _members { get; set; }
		public List<RxOrder> _rxOrders { get; set; }
		public List<Claim> _claims { get; set; }

		public List<Member> GetMembers          () { return _members;   }
		public List<Claim>  GetClaims           () { return _claims;    }
		public List<RxOrder> GetRxOrders()
		{
			return _rxOrders;
		}

		/// <summary>
		/// Groups orders by GetRxIndex. An order in the current month and year gets a day key
		/// (yyyy-MM-dd); any other order gets a month key (yyyy-MM). A group's label comes from the
		/// first order seen for its key. Groups are found by linear search and then sorted by key
		/// in descending string order, so newer periods come first.
		/// </summary>
		public List<UIHeader<RxOrder>> GetRxOrdersHeaders()
		{
			var header = new List<UIHeader<RxOrder>> ();

			foreach (RxOrder order in _rxOrders) {
				var displayAs = this.GetRxDisplayAs (order.OrderDate);
				var index = this.GetRxIndex (order.OrderDate);
				var existingHeader = header.Find (g => g.UniqueIndex == index);
				if (existingHeader == null) {
					existingHeader = new UIHeader<RxOrder> (index, displayAs, order);
					header.Add (existingHeader);
				} else {
					existingHeader.Add (order);
				}
			}

			return header
				.OrderByDescending(o => o.UniqueIndex).ToList();
		}

		/// <summary>
		/// Same grouping as the parameterless overload, but applied to the given list instead of
		/// the loaded orders.
		/// </summary>
		public List<UIHeader<RxOrder>> GetRxOrdersHeaders(List<RxOrder> orders)
		{
			var header = new List<UIHeader<RxOrder>> ();

			foreach (RxOrder order in orders) {
				var displayAs = this.GetRxDisplayAs (order.OrderDate);
				var index = this.GetRxIndex (order.OrderDate);
				var existingHeader = header.Find (g => g.UniqueIndex == index);
				if (existingHeader == null) {
					existingHeader = new UIHeader<RxOrder> (index, displayAs, order);
					header.Add (existingHeader);
				} else {
					existingHeader.Add (order);
				}
			}

			return header
				.OrderByDescending(o => o.UniqueIndex).ToList();
		}

		public string GetRxDisplayAs(DateTime dt) {
			var dtNow = DateTime.Now;

			if (dt.Month == dtNow.Month) {
				if (dt.Year == dtNow.Year) {
					return dt.ToString ("MMMMM dd, yyyy");
				} else {
					return dt.ToString ("MMMMM dd, yyyy");
				}
			}
			return dt.ToString ("MMMMM dd, yyyy");
		}

		/// <summary>
		/// Both month and year must match now to get a day key; the same month in an earlier year
		/// falls through to a month key. The key depends on DateTime.Now, so an order's group
		/// changes as time passes.
		/// </summary>
		public string GetRxIndex(DateTime dt) {
			var dtNow = DateTime.Now;

			if (dt.Month == dtNow.Month) {
				if (dt.Year == dtNow.Year) {
					return dt.ToString ("yyyy-MM-dd");
				}
			}

			return dt.ToString ("yyyy-MM");
		}

		private List<Member> LoadJsonData(string fileToDeserialize)
		{
			_members = JsonConvert.DeserializeObject<List<Member>>(_json);

			return _members;
		}
	}

}
