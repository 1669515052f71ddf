/*
 * Spinner that fires item selection again when the current position is selected once more, and
 * records when its dropdown has been opened. PerformClick sets isDropDownMenuShown, and only
 * callers clear it, through setDropDownMenuShownBool.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Views;
using Android.Runtime;



namespace CrossCarrier.Droid
{
    public class CustomSpinner : Spinner
    {
        public bool isDropDownMenuShown;

        public CustomSpinner(Context context) : base(context)
        {
        }

        public CustomSpinner(Context context, IAttributeSet attrSet) : base(context, attrSet)
        {
        }

        public CustomSpinner(Context context, IAttributeSet attrSet, int defStyle) : base(context, attrSet, defStyle)
        {
        }
       
        public override void SetSelection(int position)
        {

            // The comparison must come before the base call, which changes SelectedItemPosition.
            // Spinner reports nothing when the same position is set again, so the listener is
            // called here directly: selecting 2 while 2 is already selected still notifies it. A
            // listener must be set.
            bool sameSelected = position == this.SelectedItemPosition;
            base.SetSelection(position);
            if (sameSelected)
            {
                base.OnItemSelectedListener.OnItemSelected(this, this.SelectedView, position, this.SelectedItemId);
            }
        }

        public override bool PerformClick()
        {

            // Set before the popup opens; nothing in this class sets it back to false.
            isDropDownMenuShown = true;
            return base.PerformClick();
        }

        public bool isDropDownMenuShownBool() {
            return isDropDownMenuShown;
        }

        public void setDropDownMenuShownBool(bool isDropDownMenuShown) {
            this.isDropDownMenuShown = isDropDownMenuShown;
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

        }

        public override void OnClick(IDialogInterface dialog, int which)
        {
            base.OnClick(dialog, which);

        }

        public override void SetSelection(int position, bool animate)
        {

            // Same rule as the one-argument overload, with the animate flag passed on to the base
            // call.
            bool sameSelected = position == this.SelectedItemPosition;
            base.SetSelection(position, animate);
            if (sameSelected)
            {
                base.OnItemSelectedListener.OnItemSelected(this, this.SelectedView, position, this.SelectedItemId);
            }
        }

    }
}
