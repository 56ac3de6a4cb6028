using System;
using System.Collections.Generic;
using FendeNor.MatchEngine.Libs.SimpleJSON;

namespace FendeNor.Amy.Core.NetUtils.Backend
{
    /// <summary>
    /// One backend command: its name, its params and the key that matches its reply to it.
    /// </summary>
    public abstract class Command
    {
        private const int StringType = 0;
        private const int JsonType = 5;

        public string name;
        public string requestKey;
        public string paramsString;
        private readonly Dictionary<string, CommandValue> _params = new Dictionary<string, CommandValue>();

        protected Command(string name)
        {
            this.name = name;
            requestKey = getRequestKey();
        }

        public static string getRequestKey()
        {
            return Guid.NewGuid().ToString("N");
        }

        public void AddParam(string key, string value)
        {
            _params[key] = new CommandValue { type = StringType, valueString = value };
        }

        public void AddJsonParam(string key, JSONNode value)
        {
            _params[key] = new CommandValue { type = JsonType, valueJson = value };
        }

        /// <summary>
        /// The params as JSON text: paramsString when a command set it, otherwise built from the
        /// params added.
        /// </summary>
        public string GetParamsString()
        {
            if (paramsString != null)
            {
                return paramsString;
            }
            var json = new JSONClass();
            foreach (var param in _params)
            {
                json[param.Key] = param.Value.type == JsonType ? param.Value.valueJson : param.Value.valueString;
            }
            return json.ToString();
        }

        public abstract void ProcessReply(CommandReply reply);
    }
}
