// Stand-in for Android.Content.Res.TypedArray (Context.ObtainStyledAttributes): the values a layout element gives
// to the attributes asked for, by index, found by the attribute's name in the element's IAttributeSet.
using System;
using System.Globalization;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    public partial class TypedArray : Java.Lang.Object
    {
        readonly string[] values;

        internal TypedArray(IAttributeSet set, int[] attrs)
        {
            attrs = attrs ?? new int[0];
            values = new string[attrs.Length];
            if (set == null) return;
            for (int i = 0; i < attrs.Length; i++)
            {
                var name = ResourceTable.NameOf(attrs[i]);
                if (name == null) continue;
                for (int j = 0; j < set.AttributeCount; j++)
                    if (set.GetAttributeName(j) == name) { values[i] = set.GetAttributeValue(j); break; }
            }
        }
        protected TypedArray(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        string Raw(int index) => index >= 0 && index < values.Length ? values[index] : null;
        public int Length() => values.Length;
        public int IndexCount => values.Length;
        public bool HasValue(int index) => Raw(index) != null;
        public string GetString(int index) => ResourceTable.Resolve(Raw(index));
        public string GetText(int index) => GetString(index);
        public bool GetBoolean(int index, bool defValue) => bool.TryParse(GetString(index), out var b) ? b : defValue;
        public int GetInt(int index, int defValue) => int.TryParse(GetString(index), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : defValue;
        public int GetInteger(int index, int defValue) => GetInt(index, defValue);
        public float GetFloat(int index, float defValue) => float.TryParse(GetString(index), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : defValue;
        public float GetDimension(int index, float defValue) { var s = GetString(index); return s == null ? defValue : Resources.ParseDimension(s); }
        public int GetDimensionPixelSize(int index, int defValue) { var s = GetString(index); return s == null ? defValue : (int)Math.Round(Resources.ParseDimension(s)); }
        public int GetColor(int index, int defValue) { var s = GetString(index); return s == null ? defValue : Android.Graphics.Color.ParseColor(s).ToArgb(); }
        public int GetResourceId(int index, int defValue) { var id = ResourceTable.IdOf(Raw(index)); return id == 0 ? defValue : id; }
        public void Recycle() { }
    }
}
