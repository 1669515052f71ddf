using Android.Content;
using Android.Util;
using Android.Widget;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    // One handbook or evidence-of-coverage link of the handbook screen (layout CustomHandbookView): shows the
    // document's title (and its language, where it has one) and keeps the document for the click handler.
    public class HandbookLinkView : TextView
    {
        HandbookOrEvidence handbook;

        public HandbookLinkView(Context context) : base(context)
        {
        }

        public HandbookLinkView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetHandbook(HandbookOrEvidence handbook)
        {
            this.handbook = handbook;
            Text = string.IsNullOrEmpty(handbook?.Language) ? handbook?.Title : handbook.Title + " (" + handbook.Language + ")";
        }

        public HandbookOrEvidence GetHandbook()
        {
            return handbook;
        }
    }
}
