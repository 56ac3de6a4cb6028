/*
 * Serializable player profile strings. AvatarUrl is an OptionalField, so data serialized without
 * it still deserializes, leaving AvatarUrl null.
 */
using System.Runtime.Serialization;

namespace FendeNor.Amy.Core.DataHelpers
{
    [System.Serializable]
    public struct PlayerData
    {
        public string Nickname;
        [OptionalField]
        public string AvatarUrl;
        public string Snstype;
        public string Sex;
        public string Mobile;
    }
}
