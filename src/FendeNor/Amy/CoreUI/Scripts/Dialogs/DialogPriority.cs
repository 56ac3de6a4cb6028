using System;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// A dialog's priority (a lower number is more urgent) with the show method and arguments it
    /// was asked with.
    /// </summary>
    public class DialogPriority
    {
        public readonly int Priority;
        public readonly Delegate Method;
        public readonly object[] Args;

        public DialogPriority(int priority, Delegate method, params object[] args)
        {
            Priority = priority;
            Method = method;
            Args = args;
        }
    }
}
