/*
 * Form result that maps string keys to untyped answer objects. The dictionary starts null, so it
 * must be assigned before entries are added.
 */
using System;
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApResultForm : ApResultBase
    {
        public  Dictionary<string, Object> question_results { get; set; }
             
        public ApResultForm() : base()
        {            
        }
    }
}
