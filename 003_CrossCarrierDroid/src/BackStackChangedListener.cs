/*
 * Declares a single-method callback contract: an implementer receives a boolean flag through
 * BackKeyListener, and the flag's meaning is left to the implementer and its caller.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Support.Design.Widget;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Support.V4.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Services;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid {
    
    public interface BackStackChangedListener {
        void BackKeyListener(bool flag);
    }
}
