/*
 * Hosts GlobalMemberAddnewSriptFragment, the intro screen of the add-a-prescription flow, with the
 * soft keyboard hidden on entry.
 */
using System;

namespace CrossCarrier.Droid
{
[Android.App.Activity(Label = "", ParentActivity = typeof(GlobalMemberAddnewSriptActivity), ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
public class GlobalMemberAddnewSriptActivity : BaseActivityActionBarActivity
{
    protected override void OnCreate(Android.OS.Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        this.Window.SetSoftInputMode(Android.Views.SoftInput.StateHidden);
        ReplaceFragment(new GlobalMemberAddnewSriptFragment(),"GlobalMemberAddnewSriptFragment");
    }
    /// <summary>
    /// Replaces the content of realtabcontent under the given tag without adding to the back stack,
    /// so the back button leaves the activity rather than revealing an earlier fragment.
    /// </summary>
    public void ReplaceFragment(Android.App.Fragment fragment, string tag)
    {
        var ft = this.FragmentManager.BeginTransaction();
        ft.Replace(Resource.Id.realtabcontent, fragment, tag);
        ft.Commit();
    }



}
}
