/*
 * Holds one medical claim's display data as plain strings: the service date in raw and display
 * forms, an image with its name and type, and patient and provider details.
 */
namespace CrossCarrier.Model
{
    public class ClaimEandIMedical
    {
        public string DateOfService { get; set; }
        public string DateOfServiceDisplay { get; set; }
        public string Image { get; set; }
        public string ImageName { get; set; }
        public string ImageType { get; set; }
        public string PatientDateOfBirth { get; set; }
        public string PatientName { get; set; }
        public string ProviderName { get; set; }

        /// <summary>
        /// Leaves every property null so the object can be filled later, for example by an object
        /// initializer.
        /// </summary>
        public ClaimEandIMedical()
        {
        }

        /// <summary>
        /// The parameter order differs from the property order, because patientDateOfBirth comes
        /// last; since every argument is a string, swapped positions compile and silently misassign
        /// values.
        /// </summary>
        public ClaimEandIMedical(string dateOfService, string dateOfServiceDisplay, string image, string imageName, string imageType, string patientName, string providerName, string patientDateOfBirth)
        {
            this.DateOfService = dateOfService;
            this.DateOfServiceDisplay = dateOfServiceDisplay;
            this.Image = image;
            this.ImageName = imageName;
            this.ImageType = imageType;
            this.PatientName = patientName;
            this.ProviderName = providerName;
            this.PatientDateOfBirth = patientDateOfBirth;
        }
    }
}
