/*
 * Lets a pull-to-refresh gesture start based on several chosen descendant views instead of only
 * the layout's direct child. SetSwipeableChildren resolves view ids once and stores the views, and
 * the overridden CanChildScrollUp asks each visible one whether it can still scroll up. The
 * refresh gesture is allowed as soon as any shown child sits at its top. CanViewScrollUp does the
 * per-view test, using a platform check on API 14+ and a manual test on older devices.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Support.V4.View;
using Android.OS;
using Android.Widget;
using Android.Support.V4.Widget;

namespace CrossCarrier.Droid
{
    public class MultiViewSwipeRefreshLayout : SwipeRefreshLayout
    {
        private View[] mSwipeableChildren;

        public MultiViewSwipeRefreshLayout(Context context) : base(context)
        {
        }

        public MultiViewSwipeRefreshLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Lookups search this layout's hierarchy, so the views must already be added when this is
        /// called. An id that is not found stores null, which CanChildScrollUp skips. Passing no
        /// ids keeps any earlier array.
        /// </summary>
        public void SetSwipeableChildren(params int[] ids)
        {
            if (ids.Length > 0)
            {
                mSwipeableChildren = new View[ids.Length];
                for (int i = 0; i < ids.Length; i++)
                {
                    mSwipeableChildren[i] = FindViewById(ids[i]);
                }
            }
        }

        /// <summary>
        /// Returning false lets SwipeRefreshLayout start the refresh gesture. With no children
        /// registered, or none shown, this returns true, so no refresh starts.
        /// </summary>
        public override bool CanChildScrollUp()
        {
            if (mSwipeableChildren != null && mSwipeableChildren.Length > 0)
            {
                // Iterate through the scrollable children and check if any of them can not scroll up
                foreach (View view in mSwipeableChildren)
                {
                    if (view != null && view.IsShown && !CanViewScrollUp(view))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private static bool CanViewScrollUp(View view)
        {
            if ((int)Build.VERSION.SdkInt >= 14)
            {
                // Direction -1 means up, i.e. content is scrolled past its top.
                return ViewCompat.CanScrollVertically(view, -1);
            }
            else
            {
                if (view is AbsListView)
                {
                    // Pre API 14 hack to check if a AbsListView can scroll up
                    AbsListView absListView = (AbsListView)view;
                    // An empty list cannot scroll. Otherwise, with FirstVisiblePosition 0, a first
                    // child at Top -5 and PaddingTop 0 still counts as scrollable.
                    return absListView.ChildCount > 0
                            && (absListView.FirstVisiblePosition > 0 || absListView.GetChildAt(0)
                                    .Top < absListView.PaddingTop);
                }
                else
                {
                    return view.ScrollY > 0;
                }
            }
        }
    }
}
