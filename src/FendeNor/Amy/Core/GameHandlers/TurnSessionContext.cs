using System.Collections.Generic;

namespace FendeNor.Amy.Core.GameHandlers
{
    /// <summary>
    /// Values shared by the handlers of one turn; a key never set reads as null.
    /// </summary>
    public class TurnSessionContext
    {
        private readonly Dictionary<TurnSessionContextKeys, object> values = new Dictionary<TurnSessionContextKeys, object>();

        public object this[TurnSessionContextKeys key]
        {
            get
            {
                object value;
                return values.TryGetValue(key, out value) ? value : null;
            }
            set { values[key] = value; }
        }
    }
}
