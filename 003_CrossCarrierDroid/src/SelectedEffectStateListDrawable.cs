using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace CrossCarrier.Droid
{
    // An icon that takes the given colour while its view is selected or pressed (bottom tabs, claim flags).
    public class SelectedEffectStateListDrawable : StateListDrawable
    {
        readonly int selectionColor;

        public SelectedEffectStateListDrawable(Drawable drawable, int selectionColor)
        {
            this.selectionColor = selectionColor;
            AddState(new[] { Android.Resource.Attribute.StateSelected }, drawable);
            AddState(new[] { Android.Resource.Attribute.StatePressed }, drawable);
            AddState(new int[] { }, drawable);
        }

        protected override bool OnStateChange(int[] states)
        {
            if (states.Any(s => s == Android.Resource.Attribute.StateSelected || s == Android.Resource.Attribute.StatePressed))
            {
                SetColorFilter(new Color(selectionColor), PorterDuff.Mode.SrcAtop);
            }
            else
            {
                ClearColorFilter();
            }
            return base.OnStateChange(states);
        }
    }
}
