using UnityEngine;

namespace FendeNor.Amy.Core.Helpers
{
    public class ConnectivityHelper
    {
        public static readonly ConnectivityHelper Instance = new ConnectivityHelper();

        /// <summary>
        /// The device's reachability as the engine reports it.
        /// </summary>
        public bool IsConnectedToInternet
        {
            get { return Application.internetReachability != NetworkReachability.NotReachable; }
        }
    }
}
