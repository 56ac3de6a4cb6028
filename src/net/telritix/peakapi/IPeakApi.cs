/*
 * Declares one interface for local notifications, device, advertising and session identifiers,
 * device checks, event sending, and start/stop control.
 */
using System.Collections.Generic;
namespace net.telritix.peakapi
{
    public interface IPeakApi
    {
        void CancelNotifications();
        void CreateLocalNotification(int delay, string Title, bool useSound, bool useVibration, string message, int id);
        void ExecuteOnInstall ();
        string GetAdvertisingId();
        string GetDeviceId();
        string GetSessionId();
        bool IsAutoRotateEnabled();
        bool IsFacebookInstalled();
        void SendDeviceInfo(string versionId);
        /// <summary>
        /// Overloaded with the next method: this form passes string parameters as key-value pairs,
        /// and the other passes seven fixed strings.
        /// </summary>
        void SendEvent(string n, Dictionary<string, string> parameters);
        void SendEvent(string n, string l, string v, string st1, string st2, string st3, string data);
        void Start();
        void Stop();
    }
}
