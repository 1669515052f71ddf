using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Widget;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    // A field of the cost estimator's search options: tapping it offers its options in a list; the chosen
    // option's name is the field's text.
    public class HCCEEditText : EditText
    {
        List<FilterOption> options = new List<FilterOption>();
        string title;
        int selectedIndex;
        bool showDescriptions;

        public HCCEEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Focusable = false;
            Click += (sender, e) => ShowOptions();
        }

        // The options, the one chosen so far and the list's title; with startEmpty nothing is chosen yet.
        public void init(int selectedIndex, List<FilterOption> options, string title, bool showDescriptions = false, bool startEmpty = false)
        {
            this.options = options ?? new List<FilterOption>();
            this.title = title;
            this.showDescriptions = showDescriptions;
            this.selectedIndex = selectedIndex;
            Hint = title;
            Text = startEmpty || selectedIndex < 0 || selectedIndex >= this.options.Count ? "" : this.options[selectedIndex].getName();
        }

        public int getSelectedIndex()
        {
            return selectedIndex;
        }

        void ShowOptions()
        {
            var labels = options.Select(o => showDescriptions && !string.IsNullOrEmpty(o.getDescription()) ? o.getDescription() : o.getName()).ToArray();
            new AlertDialog.Builder(Context)
                .SetTitle(title)
                .SetItems(labels, (sender, e) =>
                {
                    selectedIndex = e.Which;
                    Text = options[e.Which].getName();
                })
                .Show();
        }
    }
}
