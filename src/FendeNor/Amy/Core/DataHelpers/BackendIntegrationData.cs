/*
 * Serializable backend session record. CrmId is an OptionalField, so serialized data written
 * without it still loads.
 */
using System.Runtime.Serialization;

namespace FendeNor.Amy.Core.DataHelpers
{
    [System.Serializable]
    public struct BackendIntegrationData
    {
        public string UserId;
        public string Token;
        [OptionalField]
        public string CrmId;
    }
}
