/*
 * Table question result that maps string keys to untyped responses. The dictionary stays null
 * until it is assigned.
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApResultQuestionStandardTable : ApResultBase
    {
        public Dictionary<string, object> responses { get; set; }

        public ApResultQuestionStandardTable() : base()
        {        
        }
    }
}
