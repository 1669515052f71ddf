// Stand-in for Google Maps (Android.Gms.Maps, Android.Gms.Maps.Model): no tiles are drawn. A GoogleMap keeps its
// markers and camera position; moving the camera tells the camera-change listener.
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Gms.Maps.Model;
using Android.Runtime;
using Android.Views;

namespace Android.Gms.Maps
{
    public partial interface IOnMapReadyCallback : IJavaObject
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public sealed partial class GoogleMap : Java.Lang.Object
    {
        readonly List<Marker> markers = new List<Marker>();
        IOnCameraChangeListener cameraChange;

        internal GoogleMap() { }
        GoogleMap(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 0);
        // Stand-in only: the markers on the map and the listeners the app set (the host taps through them).
        public IReadOnlyList<Marker> Markers => markers;
        public IOnMapClickListener MapClickListener { get; private set; }
        public IOnMarkerClickListener MarkerClickListener { get; private set; }
        public IInfoWindowAdapter InfoWindowAdapter { get; private set; }
        public IOnInfoWindowClickListener InfoWindowClickListener { get; private set; }

        public void SetOnMapClickListener(IOnMapClickListener listener) => MapClickListener = listener;
        public void SetOnMarkerClickListener(IOnMarkerClickListener listener) => MarkerClickListener = listener;
        public void SetOnCameraChangeListener(IOnCameraChangeListener listener) => cameraChange = listener;
        public void SetInfoWindowAdapter(IInfoWindowAdapter adapter) => InfoWindowAdapter = adapter;
        public void SetOnInfoWindowClickListener(IOnInfoWindowClickListener listener) => InfoWindowClickListener = listener;

        public Marker AddMarker(MarkerOptions options)
        {
            var m = new Marker(options.Position, options.Title, options.Icon);
            markers.Add(m);
            return m;
        }

        public void Clear() => markers.Clear();
        public void MoveCamera(CameraUpdate update) { CameraPosition = update.Position; cameraChange?.OnCameraChange(CameraPosition); }
        public void AnimateCamera(CameraUpdate update) => MoveCamera(update);

        public partial interface IOnCameraChangeListener : IJavaObject { void OnCameraChange(CameraPosition position); }
        public partial interface IOnMarkerClickListener : IJavaObject { bool OnMarkerClick(Marker marker); }
        public partial interface IOnInfoWindowClickListener : IJavaObject { void OnInfoWindowClick(Marker marker); }
        public partial interface IOnMapClickListener : IJavaObject { void OnMapClick(LatLng point); }
        public partial interface IInfoWindowAdapter : IJavaObject
        {
            View GetInfoContents(Marker marker);
            View GetInfoWindow(Marker marker);
        }
    }

    public partial class MapFragment : Android.App.Fragment
    {
        public MapFragment() { }
        protected MapFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public static MapFragment NewInstance() => new MapFragment();
        // Without Google Play services the map never gets ready: the callback is kept, never called.
        public IOnMapReadyCallback MapReadyCallback { get; private set; }
        public void GetMapAsync(IOnMapReadyCallback callback) => MapReadyCallback = callback;
    }

    public sealed partial class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(CameraPosition position) { Position = position; }
        CameraUpdate(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        internal CameraPosition Position { get; }
    }

    public static partial class CameraUpdateFactory
    {
        public static CameraUpdate NewCameraPosition(CameraPosition cameraPosition) => new CameraUpdate(cameraPosition);
    }
}

namespace Android.Gms.Maps.Model
{
    public sealed partial class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = Math.Max(-90, Math.Min(90, latitude));
            Longitude = longitude >= -180 && longitude < 180 ? longitude : ((longitude - 180) % 360 + 360) % 360 - 180;
        }
        LatLng(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public double Latitude { get; }
        public double Longitude { get; }

        public override string ToString() => "lat/lng: (" + Latitude.ToString("R", CultureInfo.InvariantCulture) + "," + Longitude.ToString("R", CultureInfo.InvariantCulture) + ")";
        public override bool Equals(object obj) => obj is LatLng o && o.Latitude == Latitude && o.Longitude == Longitude;
        public override int GetHashCode() => Latitude.GetHashCode() * 31 + Longitude.GetHashCode();
    }

    public sealed partial class CameraPosition : Java.Lang.Object
    {
        public CameraPosition(LatLng target, float zoom) { Target = target; Zoom = zoom; }
        CameraPosition(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public LatLng Target { get; }
        public float Zoom { get; }

        public sealed partial class Builder : Java.Lang.Object
        {
            LatLng target;
            float zoom;
            public Builder() { }
            Builder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public Builder Target(LatLng location) { target = location; return this; }
            public Builder Zoom(float zoom) { this.zoom = zoom; return this; }
            public CameraPosition Build() => new CameraPosition(target, zoom);
        }
    }

    public sealed partial class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(int resourceId, float hue) { ResourceId = resourceId; Hue = hue; }
        BitmapDescriptor(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        // Stand-in only: the drawable it was made from (0 for the default marker) and the default marker's hue.
        public int ResourceId { get; }
        public float Hue { get; }
    }

    public static partial class BitmapDescriptorFactory
    {
        public static BitmapDescriptor DefaultMarker(float hue) => new BitmapDescriptor(0, hue);
        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor(resourceId, 0);
    }

    public sealed partial class MarkerOptions : Java.Lang.Object
    {
        public MarkerOptions() { }
        MarkerOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public LatLng Position { get; private set; }
        public string Title { get; private set; }
        public BitmapDescriptor Icon { get; private set; }
        public MarkerOptions SetPosition(LatLng position) { Position = position; return this; }
        public MarkerOptions SetTitle(string title) { Title = title; return this; }
        public MarkerOptions SetIcon(BitmapDescriptor icon) { Icon = icon; return this; }
    }

    public sealed partial class Marker : Java.Lang.Object
    {
        internal Marker(LatLng position, string title, BitmapDescriptor icon) { Position = position; Title = title; Icon = icon; }
        Marker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public LatLng Position { get; set; }
        public string Title { get; set; }
        // Stand-in only: its icon, and whether its info window is open.
        public BitmapDescriptor Icon { get; }
        public bool IsInfoWindowShown { get; private set; }
        public void ShowInfoWindow() => IsInfoWindowShown = true;
        public void HideInfoWindow() => IsInfoWindowShown = false;
    }
}
