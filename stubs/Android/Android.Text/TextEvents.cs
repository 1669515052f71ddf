// Stand-in for the text-change pieces of Android.Text (IEditable, TextChangedEventArgs, AfterTextChangedEventArgs).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Text
{
    public partial interface IEditable : IJavaObject
    {
        int Length();
        void Clear();
    }

    // Stand-in only: the IEditable of a TextView's text.
    public sealed class Editable : Java.Lang.Object, IEditable
    {
        readonly Android.Widget.TextView view;
        public Editable(Android.Widget.TextView view) { this.view = view; }
        public int Length() => (view.Text ?? "").Length;
        public void Clear() => view.Text = "";
        public override string ToString() => view.Text ?? "";
    }

    public partial class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public partial class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }
}
