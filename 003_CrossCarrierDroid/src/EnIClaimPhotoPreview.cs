/*
 * A SurfaceView that shows a camera's live preview and handles pinch-to-zoom. It registers itself
 * as its holder's callback, so the preview starts when the surface is created. When the surface
 * changes, it switches to continuous-picture focus if the camera supports it. Touch events with
 * two or more pointers drive zoom by comparing the finger spacing with the last measured value,
 * and single touches are consumed without effect. The camera is opened and released by the
 * activity that creates this view.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Hardware;
using System.IO;
using Android.Graphics;
using static CrossCarrier.Localizations.Localization;
using Android.Graphics.Drawables;
using Android.Content.PM;
using static Java.Util.Jar.Attributes;
using Java.IO;
using Java.Lang;
using XamSvg;

using Android.Media;

using Android.Support.Media;
using Android.Runtime;
using Camera = Android.Hardware.Camera;

namespace CrossCarrier.Droid
{
    public class EnIClaimPhotoPreview : SurfaceView, ISurfaceHolderCallback
    {
        ISurfaceHolder mHolder;
        Camera mCamera;
        /// <summary>
        /// Last measured distance between the first two pointers. Each zoom step compares against
        /// it and then replaces it; it starts at 0.
        /// </summary>
        float mDist;

        public EnIClaimPhotoPreview(Context context, Camera camera) : base(context)
        {
            mCamera = camera;
            mHolder = Holder;
            mHolder.AddCallback(this);
            // Rotates the on-screen preview by 90 degrees for the portrait-locked activity; this
            // does not rotate the captured picture data.
            mCamera.SetDisplayOrientation(90);
            mHolder.SetType(Android.Views.SurfaceType.PushBuffers);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Parameters are read fresh on every touch, so each zoom step starts from the camera's
            // current zoom level.
            Camera.Parameters parameters = mCamera.GetParameters();

            MotionEventActions action = e.Action;
            if (e.PointerCount > 1)
            {
                // handle multi-touch events
                if (action == MotionEventActions.Down)
                {
                    mDist = GetFingerSpacing(e);
                }
                else if (action == MotionEventActions.Move && parameters.IsZoomSupported)
                {
                    mCamera.CancelAutoFocus();
                    HandleZoom(e, parameters);
                }
                return true;
            }
            else
            {
                // handle single touch events
                return true;
            }
        }

        /// <summary>
        /// Triggers a one-off autofocus only if FocusModeAuto is among the supported modes; a null
        /// list counts as unsupported.
        /// </summary>
        public void HandleFocus(MotionEvent e, Camera.Parameters parameters)
        {
            int pointerId = e.GetPointerId(0);
            int pointerIndex = e.FindPointerIndex(pointerId);
            // Get the pointer's current position
            float x = e.GetX(pointerIndex);
            float y = e.GetY(pointerIndex);

            System.Collections.Generic.IList<string> supportedFocusModes = parameters.SupportedFocusModes;
            if (supportedFocusModes != null && supportedFocusModes.Contains((System.String)Camera.Parameters.FocusModeAuto))
            {
                mCamera.AutoFocus(null);
            }
        }

        void HandleZoom(MotionEvent e, Camera.Parameters parameters)
        {
            int maxZoom = parameters.MaxZoom;
            int zoom = parameters.Zoom;
            float newDist = GetFingerSpacing(e);
            // Each Move event changes zoom by at most one step, clamped to 0..MaxZoom. Example:
            // with mDist 100, newDist 120, zoom 3 and MaxZoom 10, zoom becomes 4. Equal spacing
            // leaves zoom unchanged.
            if (newDist > mDist)
            {
                //zoom in
                if (zoom < maxZoom)
                    zoom++;
            }
            else if (newDist < mDist)
            {
                //zoom out
                if (zoom > 0)
                    zoom--;
            }
            mDist = newDist;
            parameters.Zoom = zoom;
            mCamera.SetParameters(parameters);
        }

        float GetFingerSpacing(MotionEvent e)
        {
            // Euclidean distance between pointers 0 and 1, so at least two pointers must be down.
            // For points (0,0) and (30,40) it returns 50.
            float x = e.GetX(0) - e.GetX(1);
            float y = e.GetY(0) - e.GetY(1);
            return (float)System.Math.Sqrt((System.Double)(x * x + y * y));
        }

        public void SurfaceChanged(ISurfaceHolder holder, [GeneratedEnum] Format format, int width, int height)
        {
            Camera.Parameters parameters = mCamera.GetParameters();
            System.Collections.Generic.IList<string> supportedFocusModes = parameters.SupportedFocusModes;
            // Continuous-picture focus is set only if the camera lists it; otherwise the camera
            // keeps its current focus mode.
            if (supportedFocusModes != null && supportedFocusModes.Contains("continuous-picture"))
            {
                parameters.FocusMode = "continuous-picture";
                mCamera.SetParameters(parameters);
            }
        }

        public void SurfaceCreated(ISurfaceHolder holder)
        {
            try
            {
                // The surface must be bound before StartPreview. If binding throws an IOException
                // it is caught, and the preview is left unstarted.
                mCamera.SetPreviewDisplay(holder);
                mCamera.StartPreview();
            }
            catch (System.IO.IOException)
            {
            }
        }

        /// <summary>
        /// Nothing is released here; the activity stops the preview and releases the camera in
        /// OnPause.
        /// </summary>
        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
           
        }

    }
}
