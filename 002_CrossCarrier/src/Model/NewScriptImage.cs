/*
 * Image payload wrapping raw bytes with a script flag; the two-argument constructor leaves Length
 * at 0 and ContentType null.
 */
namespace CrossCarrier.Model
{
    public class NewScriptImage
    {
        public NewScriptImage()
        {
        
        }

        public NewScriptImage(bool isScript, byte[] content)
        {
            IsScript = isScript;
            Content = content;
        }

        public byte[] Content { get; set;}
        public double Length { get; set; }

        public string ContentType { get; set;}

        public bool IsScript { get; set;}
    }
}
