// Stand-in for Android.Views.View.OnFocusChanged (see Android.Views/View.cs), which takes a Rect.
namespace Android.Views
{
    public partial class View
    {
        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Android.Graphics.Rect previouslyFocusedRect) { }
    }
}
