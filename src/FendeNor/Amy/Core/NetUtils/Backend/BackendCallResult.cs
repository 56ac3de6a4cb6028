/*
 * Backend call outcomes. SUCCESS is 3, so an unset value means NO_INTERNET.
 */
namespace FendeNor.Amy.Core.NetUtils.Backend
{
    public enum BackendCallResult
    {
        NO_INTERNET = 0,
        TIMEOUT = 1,
        ERROR = 2,
        SUCCESS = 3
    }
}
