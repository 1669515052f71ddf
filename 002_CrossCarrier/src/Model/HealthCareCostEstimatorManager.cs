/*
 * Keeps one lazily created, process-wide HCCEManager that holds a session string and a
 * string-keyed dictionary of further HCCEManager objects. The first read of Instance builds it
 * under a static lock. Later reads return the same object, while Initialize or the public
 * constructor still create separate instances.
 */
using System;
using Newtonsoft.Json;
using System.Net.Http;
using System.Collections.Generic;



namespace CrossCarrier.Model
{
	public class HCCEManager
	{
		private static object syncRoot = new Object ();
		private static volatile HCCEManager sharedInstance;
		/// <summary>
		/// Each constructor call creates a new, empty dictionary, so every instance, including the
		/// nested ones stored here, starts with no entries.
		/// </summary>
		public Dictionary<String, HCCEManager> memberHCCEmodel { get; set;}
		public String smsession { get; set;}

		/// <summary>
		/// Each read takes the lock before checking, so at most one instance is ever stored in
		/// sharedInstance.
		/// </summary>
		public static HCCEManager Instance {
			get { 
				lock (syncRoot) {
					if (sharedInstance == null)
					{
						sharedInstance = Initialize();
					}
				}

				return sharedInstance; 
			}
		}

		/// <summary>
		/// Always returns a fresh instance; only Instance stores it as the shared one.
		/// </summary>
		public static HCCEManager Initialize ()
		{
			return new HCCEManager ();
		}

		public HCCEManager ()
		{
			memberHCCEmodel = new Dictionary<string, HCCEManager>();
		}
	}
}
