using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
	/// <summary>
	/// This is a call back to available when any change happens in the medication list.
	/// </summary>
	public interface MedicationListChangeListener
    {
		/// <summary>
		/// Passes a whole PrescriptionList, not a single prescription.
		/// </summary>
		void GetUpdatedMedicationList(PrescriptionList removedPrescription);
    }
}
