/*
 * Serializable Sina account strings: id, access token, app key, nickname and image URL.
 */
using System;

namespace FendeNor.Amy.Core.DataHelpers
{
    [Serializable]
    public struct SinaData
    {
        public string SinaId;
        public string AccessToken;
        public string AppKey;
        public string NickName;
        public string ImageUrl;
    }
}
