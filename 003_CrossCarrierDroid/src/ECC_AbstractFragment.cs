namespace CrossCarrier.Droid
{
    /// <summary>
    /// Base of the estimate-care-cost fragments shown in TermsofUseActivity's fragment_container:
    /// the activity hands the back key to the current one, and they swap themselves for the next step.
    /// </summary>
    public abstract class ECC_AbstractFragment : Android.Support.V4.App.Fragment
    {
        public abstract void handleBackButton();

        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment, string tag)
        {
            var transaction = Activity.SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.fragment_container, fragment, tag);
            transaction.Commit();
        }
    }
}
