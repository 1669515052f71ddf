/*
 * Tracks offset and page size for provider search results; the page size depends on the shared
 * configuration's user type.
 */
using System;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Utilities;

namespace CrossCarrier.Model
{
    /// <summary>
    /// Simple but extensible object used to determine the offset / limit of results
    /// </summary>
    public class ProviderSearchPager
    {
        public Int32 offSet { get; set; }

        public Int32 limit { get; set; }

        public Boolean noMoreResults { get; set; }

		public ProviderSearchPager(int newLimit = 100, ProviderSearchNode searchType = ProviderSearchNode.Null)
        {
			if (Configuration.Configuration.SharedConfiguration.IsEandIUser() &&
                ProviderSearchUtilities.IsMedicalSearch(searchType))
			{
				newLimit = Configuration.Configuration.SharedConfiguration.getEandILimit();
			}
			// Checked after the IsEandIUser branch, so a user matching both gets 20, which
			// overrides the getEandILimit value.
			if (Configuration.Configuration.SharedConfiguration.IsCandSUser() || Configuration.Configuration.SharedConfiguration.IsLegacyDorlezoUser())
			{
				newLimit = 20;
			}
            offSet = 0;
            limit = newLimit;
            noMoreResults = false;
        }

        public void resetOffSet()
        {
            offSet = 0;
            noMoreResults = false;
        }

        public void increaseOffSet()
        {
            // Advances by one page: a limit of 20 moves the offset from 0 to 20 to 40.
            // noMoreResults is left for callers to set.
            offSet += limit;
        }

    }


}
