/*
 * Callback that receives an updated, filtered drug search list.
 */
using System.Collections.Generic;
using CrossCarrier.Model;

namespace CrossCarrier.Utilities
{
    public interface IOnFilteredDrugListUpdate
    {
        void onListUpdate(List<DrugEstimateDrug> filteredDrugSearchList);
    }
}
