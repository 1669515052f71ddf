/*
 * Looks up UI strings through a ResourceManager created on first use over the en-US resource base
 * name in this assembly. A Localization singleton, created under double-checked locking, exposes
 * two lookups that replace a failed or empty lookup with a fixed marker. The second lookup also
 * folds the result to lower or upper case.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace CrossCarrier.Localizations
{
    public sealed class Localization
    {
        private static Dictionary<CultureInfo, string> supportedCultures = new Dictionary<CultureInfo, string>{
            { new CultureInfo("en-US"), "CrossCarrier.Localization.enUS.CrossCarrier" },
            { new CultureInfo("es-ES"), "CrossCarrier.Localization.esES.CrossCarrier" }
        };
        private static readonly Object syncRoot = new Object();

        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (Object.Equals(null, resourceManager))
                {
                    // Created on the first access of the property and reused afterwards; no lock
                    // is taken here.
                    resourceManager = new ResourceManager("CrossCarrier.Localization.enUS.CrossCarrier", typeof(Localization).GetTypeInfo().Assembly);
                }
                return resourceManager;
            }
        }

        private static volatile Localization sharedLocalization;

        /// <summary>
        /// Same double-checked pattern as EnvManager.Instance: volatile field, unlocked test, then
        /// a locked re-test before creation.
        /// </summary>
        public static Localization SharedLocalization
        {

            get
            {
                if (sharedLocalization == null)
                {
                    lock (syncRoot)
                    {
                        if (sharedLocalization == null)
                            sharedLocalization = new Localization();
                    }
                }

                return sharedLocalization;
            }
            
        }

        /// <summary>
        /// Any exception from the lookup, such as a missing resource manifest, is swallowed. That
        /// case and a missing or empty key both return the literal NOT FOUND, so this never returns
        /// null.
        /// </summary>
        public string GetString(string resourceKeyName)
        {
                string localizedValue = string.Empty;

            try
            {
                localizedValue = ResourceManager.GetString(resourceKeyName);
            }
            catch(Exception){}

            if (string.IsNullOrEmpty(localizedValue))
                {
                    localizedValue = "NOT FOUND";
                }

                return localizedValue;
        }

        /// <summary>
        /// Same lookup and NOT FOUND fallback as GetString, then cased with the current culture.
        /// Lower lowers the text, and any other LocalizationCase value upper-cases it, so a missing
        /// key yields "not found" for Lower.
        /// </summary>
        public string GetStringForSpecificCase(string resourceKeyName, LocalizationCase aCase)
        {
            string localizedValue = string.Empty;

            try
            {
                localizedValue = ResourceManager.GetString(resourceKeyName);
            }
            catch (Exception) { }
            if (string.IsNullOrEmpty(localizedValue))
            {
                localizedValue = "NOT FOUND";
            }

            if (aCase == LocalizationCase.Lower)
            {
                return localizedValue.ToLower();
            }

            return localizedValue.ToUpper();
        }
    }
}
