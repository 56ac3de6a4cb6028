namespace FendeNor.Utils
{
    /// <summary>
    /// Writes tagged, formatted log lines through the engine's Debug log.
    /// </summary>
    public static class LogManager
    {
        public static void Debug(string tag, string format, params object[] args)
        {
            UnityEngine.Debug.Log("[" + tag + "] " + string.Format(format, args));
        }

        public static void Error(string tag, string format, params object[] args)
        {
            UnityEngine.Debug.LogError("[" + tag + "] " + string.Format(format, args));
        }
    }
}
