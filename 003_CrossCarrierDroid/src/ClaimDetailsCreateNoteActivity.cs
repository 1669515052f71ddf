/*
 * Hosts the claim note editor: on creation it puts a ClaimsDetailsCreateNoteFragment into
 * fragmentContainer, and that fragment reads the note from this activity's intent and returns the
 * edited text as this activity's result.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model.Configuration;
using XamSvg;

namespace CrossCarrier.Droid
{
	[Activity(ParentActivity = typeof(ClaimDetailsActivity))]
    public class ClaimDetailsCreateNoteActivity : BaseActivityActionBarActivity
	{
		
		protected override void OnCreate(Bundle savedInstanceState)
        {
			base.OnCreate(savedInstanceState);

			ReplaceFragment(new ClaimsDetailsCreateNoteFragment(), "ClaimsDetailsCreateNoteFragment");
		}

		public void ReplaceFragment(Fragment fragment, string tag)
		{
			var transaction = FragmentManager.BeginTransaction();
			// Replace removes any fragment already in the container, so there is never more than
			// one editor in it.
			transaction.Replace(Resource.Id.fragmentContainer, fragment, tag);
			transaction.Commit();
		}


	}
}
