/*
 * Groups payment page base addresses for each deployment environment, portal identifiers and
 * relative page paths as string constants with no behavior.
 */
namespace CrossCarrier.Constants
{
    public static class InstamedConstants
    {
        public static class Environments
        {
            public const string Production = "https://pay.instamed.com/";
            public const string UAT = "https://pay-uat.instamed.com/";
            public const string QA = "https://pay-qa.instamed.com/";
            public const string DEV = "https://dev5.instamedtest.com/pay/";
            public const string STAGE = "https://pay-staging.instamed.com";
        }

        public static class Portals
        {
            public const string Myhuc = "renmefen";
            public const string Mhv = "mhv";
        }

        public static class UseCases
        {
            /// <summary>
            /// Each entry is a relative path with no leading slash and no host. All four share the
            /// same Form/Click2Pay segment.
            /// </summary>
            public const string MakePayment = "Form/Click2Pay/NewPayment";
            public const string ManageAccounts = "Form/Click2Pay/ManageAccounts";
            public const string ViewHistory = "Form/Click2Pay/ViewHistory";
            public const string ViewReceipt = "Form/Click2Pay/ViewReceipt";
        }
    }
}
