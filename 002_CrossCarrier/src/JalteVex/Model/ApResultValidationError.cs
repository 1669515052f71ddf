/*
 * Validation error made of a referenced id, an error code and a message.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApResultValidationError
    {
        public string ref_id { get; set; }
        public string error_code { get; set; }
        public string error_message { get; set; }
      
    }
}
