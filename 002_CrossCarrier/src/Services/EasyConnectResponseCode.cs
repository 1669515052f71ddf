using CrossCarrier.Enums;

namespace CrossCarrier.Services
{
    /// <summary>
    /// The message shown to the member for the answer code of an EasyConnect callback request.
    /// </summary>
    public static class EasyConnectResponseCode
    {
        public static string GetMessage(EasyConnectResponseCodes code, string message, string waitTimeMinutes, string serviceErrorMessage = "Callback Error: This service is currently down.")
        {
            switch (code)
            {
                case EasyConnectResponseCodes.Ok:
                    return string.IsNullOrEmpty(waitTimeMinutes) ? message : "You will receive a call in about " + waitTimeMinutes + " minutes.";
                case EasyConnectResponseCodes.CallbackAlreadyInProgress:
                    return "A callback is already in progress.";
                case EasyConnectResponseCodes.InvalidCallbackNumber:
                    return "The callback number is not valid.";
                default:
                    return string.IsNullOrEmpty(message) ? serviceErrorMessage : message;
            }
        }
    }
}
