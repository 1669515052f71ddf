/*
 * Result codes for EasyConnect calls, with Ok as 0. Values follow declaration order, so reordering
 * the members changes every later code.
 */
namespace CrossCarrier.Enums
{
    public enum EasyConnectResponseCodes
    {
        Ok,
        UnrecognizedParameter,
        DbUnreachable,
        CustServiceRequestTypeUnavailable,
        ServiceIsDisabled,
        CallbackAlreadyInProgress,
        OtherDBError,
        InternalError,
        InvalidCallbackNumber,
        RequiredParameterMissing
    }
}
