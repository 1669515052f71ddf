/*
 * Message outcome with a header and a body, and a plain-text view of the body.
 */
using System;
using System.Text.RegularExpressions;

namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetMessage : ApAssetOutcomeBase
    {
        public string header { get; set; }
        public string body { get; set; }

        public ApAssetMessage()
        {
            type = "message";
        }
        
        public string getBodyPlainText(){
            
            // A lazy match deletes everything from each < to the next >, across newlines, so
            // "<p>Hi</p>" becomes "Hi"; body must not be null, or Regex.Replace throws.
            return Regex.Replace(body, "<(.|\n)*?>", "");
            
        }
        

    }
}
