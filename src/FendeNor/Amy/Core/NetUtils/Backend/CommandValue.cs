/*
 * One command argument: an int type field plus one slot per kind of value (string, int, float,
 * bool and JSONNode).
 */
using FendeNor.MatchEngine.Libs.SimpleJSON;

namespace FendeNor.Amy.Core.NetUtils.Backend
{
    public struct CommandValue
    {
        public int type;
        public string valueString;
        public int valueInt;
        public float valueFloat;
        public bool valueBool;
        public JSONNode valueJson;
    }
}
