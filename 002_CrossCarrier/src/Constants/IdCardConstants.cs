/*
 * Holds the ID card feature's user-facing text, format strings, file names and image asset names
 * as string constants with no behavior. Entries containing {0} are composite format strings that
 * need one argument, so they must go through string.Format or similar before use.
 */
namespace CrossCarrier.Constants
{
    public static class IdCardConstants
    {
        public const string LastUpdatedFormat = "Last Updated {0}";
        /// <summary>
        /// This is a .NET custom date-time pattern: the hour on a 12-hour clock with no leading
        /// zero, then minutes and the AM/PM designator, then a two-digit month, day and year. Its
        /// output can fill the {0} of LastUpdatedFormat.
        /// </summary>
        public const string LastUpdatedDateFormat = "h:mm tt MM/dd/yy";

        public const string CardsCurrent = "All Cards are Current";
        public const string ApiPullFailed = "Couldn't load the latest ID Cards";
        public const string SaveToDevice = "Save ID Cards to device?";
        public const string Refresh = "Downloading Latest ID Card";

        public const string EmailSubject = "My ID Card";
        public const string EmailBody = "Attached is the front and back of your ID Card.";

        public const string EmailCannotSend = "This device can not send an email";
        public const string DeleteMessage = "Are you sure you want to delete this ID Card?";
        public const string DeleteTitle = "Delete ID Card";

        /// <summary>
        /// With {0} set to 42 this yields idCard_User_42.json. The service format below differs
        /// only in its middle word.
        /// </summary>
        public const string UserFilenameFormat = "idCard_User_{0}.json";
        public const string SerivceFilenameFormat = "idCard_Service_{0}.json";
        /// <summary>
        /// This entry has no placeholder. It is the shared leading text of both file name formats
        /// above, so a prefix match on it covers user and service files alike.
        /// </summary>
        public const string UserAndSerivceFilenameFormat = "idCard_";

        public const string LoadingIdCards = "Loading ID Cards";
        public const string NotFoundTitle = "ID Cards";
        public const string NotFoundDescription = "Login to download and view your ID Cards.";
        public const string CloseImageFileName = "idCardClose";

        public const string FaxTitle = "Fax Number";
        public const string FaxDescription = "For added security, please enter and verify the fax number below.";
        public const string FaxSuccessMessage = "Fax Sent";
        public const string FaxFailureMessage = "Fax Failed to send";
        public const string FaxPhoneNumberDisplay = "xxx-xxx-xxxx";

        public const string DeleteErrorDescription = "Critical error encountered deleting your ID Card.";
        public const string DeleteSuccessDescription = "Your ID Card was successfully deleted from the device.";

        public const string EmailFrontCardFilename = "frontIdCard.png";
        public const string EmailBackCardFilename = "backIdCard.png";
        public const string EmailMimeType = "image/png";

        public const string NoCardsFound = "No ID Cards found";

        public const string IdCardCircleFullFileName = "idCardCircleFull";
        public const string IdCardCircleEmptyFileName = "idCardCircleEmpty";
    }
}
