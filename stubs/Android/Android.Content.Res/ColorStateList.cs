// Stand-in for Android.Content.Res.ColorStateList: colours (ARGB) by view state, picked as Android does
// (the first state set the view's states all match; a negative id means "not in that state").
using System;
using System.Linq;
using Android.Runtime;

namespace Android.Content.Res
{
    public partial class ColorStateList : Java.Lang.Object
    {
        readonly int[][] states;
        readonly int[] colors;

        public ColorStateList(int[][] states, int[] colors) { this.states = states ?? new int[0][]; this.colors = colors ?? new int[0]; }
        protected ColorStateList(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(new[] { new int[0] }, new[] { color.ToArgb() });
        public int DefaultColor => GetColorForState(new int[0], colors.Length > 0 ? colors[0] : 0);

        public int GetColorForState(int[] stateSet, int defaultColor)
        {
            stateSet = stateSet ?? new int[0];
            for (int i = 0; i < states.Length && i < colors.Length; i++)
                if (states[i].All(s => s > 0 ? stateSet.Contains(s) : !stateSet.Contains(-s))) return colors[i];
            return defaultColor;
        }
    }
}
