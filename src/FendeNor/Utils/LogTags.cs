/*
 * Tag strings passed to LogManager, which prefixes each log line with its tag, e.g. "[COINS] ...".
 */
namespace FendeNor.Utils
{
    public static class LogTags
    {
        public const string AB_TESTING = "AB_TESTING";
        public const string BACKEND = "BACKEND";
        public const string COINS = "COINS";
        public const string DIALOG = "DIALOG";
        public const string FACEBOOK = "FACEBOOK";
    }
}
