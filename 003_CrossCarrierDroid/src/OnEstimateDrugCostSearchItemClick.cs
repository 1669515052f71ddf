namespace CrossCarrier.Droid
{
	/// <summary>
	/// This is helper call to handle the user clicks while showing the result of
	/// drug search in the drug cost estimator tool.
	/// </summary>
	public interface OnEstimateDrugCostSearchItemClick
	{
		/// <summary>
		/// Shares onItemClick(int) with other listeners, so use explicit implementation when
		/// combining them.
		/// </summary>
		void onItemClick(int position);
	}
}
