namespace CrossCarrier.Droid
{
	/// <summary>
	/// An interface to connect any view with the On Address Edit Click so that when the view clicked we can react and populate back the result
	/// in a class that wants this info using the same interface.
	/// </summary>
	public interface OnAddressEditClick
	{
		/// <summary>
		/// The distinct name lets one class handle both click and edit callbacks without a clash.
		/// </summary>
		void onItemEditClick(int position);
	}
}
