/*
 * Carries a document image as raw bytes, plus a size, a return code and a return message, all as
 * strings.
 */
namespace CrossCarrier.Model
{
    public class ClaimEOBImage
    {
        public ClaimEOBImage() {}

        public byte[] documentImage { get; set; }
        public string returnMessage { get; set;}
        public string documentSize { get; set;}
        public string returnCode { get; set;}
    }
}
