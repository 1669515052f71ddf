using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace CrossCarrier.Droid
{
    public static class DisplayUtils
    {
        public static int DpToPixels(int dp, Context context)
        {
            return DpToPixels(dp, context.Resources.DisplayMetrics);
        }

        public static int DpToPixels(int dp, DisplayMetrics metrics)
        {
            return (int)Math.Round(TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, metrics));
        }

        // "#AARRGGBB" of a colour int.
        public static string GetHexStringFromColorInt(int color)
        {
            return "#" + color.ToString("X8");
        }

        // Gives a list inside a scroll view the height of all its rows, so that it does not scroll on its own.
        public static void SetListViewHeightBasedOnChildren(Context context, ListView listView)
        {
            var adapter = listView.Adapter;
            if (adapter == null)
            {
                return;
            }
            int widthSpec = View.MeasureSpec.MakeMeasureSpec(listView.Width, MeasureSpecMode.AtMost);
            int height = 0;
            for (int i = 0; i < adapter.Count; i++)
            {
                var item = adapter.GetView(i, null, listView);
                item.Measure(widthSpec, 0);
                height += item.MeasuredHeight;
            }
            var parameters = listView.LayoutParameters;
            parameters.Height = height + listView.DividerHeight * Math.Max(0, adapter.Count - 1);
            listView.LayoutParameters = parameters;
            listView.RequestLayout();
        }
    }
}
