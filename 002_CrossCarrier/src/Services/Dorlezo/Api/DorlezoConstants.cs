namespace CrossCarrier.Services.Dorlezo.Api
{
    public static class DorlezoConstants
    {
        /// <summary>The claims portal's member selector for the claims of every member of the family.</summary>
        public const string DorlezoPortalMemberSelector = "all";
    }
}
