// Stand-in for Android.Widget.CompoundButton.ButtonTintList (see Android.Widget/CompoundButton.cs).
namespace Android.Widget
{
    public partial class CompoundButton
    {
        public Android.Content.Res.ColorStateList ButtonTintList { get; set; }
    }
}
