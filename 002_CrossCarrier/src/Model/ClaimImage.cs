/*
 * Holds one image as raw bytes plus metadata and a flag for whether it is the front side; the
 * second constructor sets only the flag and the bytes.
 */
namespace CrossCarrier.Model
{
    public class ClaimImage
    {
        public ClaimImage()
        {

        }

        public ClaimImage (bool isFront, byte[] content)
		{
            IsFront = isFront;
            Content = content;
		}

        /// <summary>
        /// Kept as the array passed in, with no copy; Length and ContentType stay at their defaults
        /// until set separately.
        /// </summary>
        public byte[] Content { get; set; }
        public double Length { get; set; }
        public string ContentType { get; set; }
        public bool IsFront { get; set; }
    }
}
