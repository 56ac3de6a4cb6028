/*
 * Wraps System.Text.Json's JsonNode tree in a JSONNode API; parsing gives a JSONArray, JSONClass
 * or plain JSONNode depending on the node kind. Lookups by a missing key, an out-of-range index or
 * on the wrong kind of node give a wrapper around null instead of throwing, and such a wrapper
 * compares equal to null and reads as empty or zero.
 */
using System.Collections;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace FendeNor.MatchEngine.Libs.SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            return JSONNode.Wrap(JsonNode.Parse(aJSON));
        }
    }

    /// <summary>
    /// A node of parsed JSON. A missing key or index gives a node that compares equal to null and
    /// whose AsArray is null.
    /// </summary>
    public class JSONNode : IEnumerable
    {
        internal readonly JsonNode node;

        internal JSONNode(JsonNode node)
        {
            this.node = node;
        }

        internal static JSONNode Wrap(JsonNode node)
        {
            if (node is JsonArray)
            {
                return new JSONArray((JsonArray)node);
            }
            if (node is JsonObject)
            {
                return new JSONClass((JsonObject)node);
            }
            return new JSONNode(node);
        }

        internal JsonNode Detached()
        {
            // A JsonNode can belong to only one parent, so a node already attached elsewhere is
            // deep-cloned before the setter or Add inserts it; a parentless node goes in as it is.
            return node == null || node.Parent == null ? node : node.DeepClone();
        }

        public JSONNode this[string aKey]
        {
            get
            {
                // Stays null when the node is not an object or lacks the key, so the returned
                // wrapper holds no node.
                JsonNode value = null;
                var obj = node as JsonObject;
                if (obj != null)
                {
                    obj.TryGetPropertyValue(aKey, out value);
                }
                return Wrap(value);
            }
            // Unlike the getter, setting a key on a node that is not an object throws from the
            // cast.
            set
            {
                ((JsonObject)node)[aKey] = value == null ? null : value.Detached();
            }
        }

        public JSONNode this[int aIndex]
        {
            get
            {
                var array = node as JsonArray;
                // Negative or too-large indexes give a null wrapper instead of throwing.
                return Wrap(array != null && aIndex >= 0 && aIndex < array.Count ? array[aIndex] : null);
            }
        }

        public int Count
        {
            get
            {
                if (node is JsonArray)
                {
                    return ((JsonArray)node).Count;
                }
                return node is JsonObject ? ((JsonObject)node).Count : 0;
            }
        }

        public string Value
        {
            get
            {
                var value = node as JsonValue;
                if (value == null)
                {
                    return string.Empty;
                }
                // Strings come back unquoted; numbers and booleans come back as their JSON text,
                // so 5 gives "5" and true gives "true".
                return value.GetValueKind() == JsonValueKind.String ? value.GetValue<string>() : value.ToJsonString();
            }
        }

        public int AsInt
        {
            get
            {
                int result;
                // Any Value that is not an integer string, such as "2.5" or the empty string from
                // a missing node, gives 0.
                return int.TryParse(Value, out result) ? result : 0;
            }
        }

        public JSONArray AsArray
        {
            // Null for objects, plain values and missing nodes.
            get { return this as JSONArray; }
        }

        public IEnumerator GetEnumerator()
        {
            var array = node as JsonArray;
            if (array == null)
            {
                yield break;
            }
            foreach (var item in array)
            {
                yield return Wrap(item);
            }
        }

        public override string ToString()
        {
            return node == null ? string.Empty : node.ToJsonString();
        }

        public static implicit operator JSONNode(string s)
        {
            return new JSONNode(JsonValue.Create(s));
        }

        public static implicit operator string(JSONNode d)
        {
            // A missing node converts to null, not to the empty string that Value gives.
            return ReferenceEquals(d, null) || d.node == null ? null : d.Value;
        }

        public static bool operator ==(JSONNode a, object b)
        {
            // Comparing with null matches both a null reference and a wrapper around no node; any
            // other comparison is by reference, so two wrappers of the same node are not equal.
            if (b == null)
            {
                return ReferenceEquals(a, null) || a.node == null;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(JSONNode a, object b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return this == obj;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class JSONArray : JSONNode
    {
        public JSONArray() : base(new JsonArray())
        {
        }

        internal JSONArray(JsonArray array) : base(array)
        {
        }

        public void Add(JSONNode aItem)
        {
            ((JsonArray)node).Add(aItem == null ? null : aItem.Detached());
        }
    }

    public class JSONClass : JSONNode
    {
        public JSONClass() : base(new JsonObject())
        {
        }

        internal JSONClass(JsonObject obj) : base(obj)
        {
        }
    }
}
