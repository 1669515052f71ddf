namespace CrossCarrier.Droid
{
    /// <summary>
    /// How the Instamed payment web view ended; InstamedWebViewClient returns it as the "state" extra
    /// and the claim details screen reloads the claim on success (a missing state reads as not successful).
    /// </summary>
    public enum WebViewFragmentExitState
    {
        WebViewFragmentExitStateSuccess,
        WebViewFragmentExitStateError
    }
}
