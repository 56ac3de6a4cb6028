/*
 * Converts between JSON text and plain .NET collections using System.Text.Json. Decoding turns
 * objects into Hashtable, arrays into ArrayList and numbers into double, and returns null for text
 * that does not parse. Encoding writes dictionaries as objects, other enumerables as arrays and
 * any remaining value as a number.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.Json;

/// <summary>
/// Encodes Hashtable/ArrayList trees to JSON text and decodes JSON text back into them (numbers
/// as double). Decoding text that is not JSON gives null.
/// </summary>
public class MiniJSON
{
    public static object jsonDecode(string json)
    {
        try
        {
            // Decode copies every value into new objects, so the document can be disposed before
            // the result is used.
            using (var document = JsonDocument.Parse(json))
            {
                return Decode(document.RootElement);
            }
        }
        catch (JsonException)
        {
            return null;
        }
    }

    public static string jsonEncode(object json)
    {
        using (var stream = new MemoryStream())
        {
            // The writer is disposed, which flushes it, before the buffer is read; reading the
            // buffer inside this using would give incomplete output.
            using (var writer = new Utf8JsonWriter(stream))
            {
                Encode(writer, json);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }

    static object Decode(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                var table = new Hashtable();
                foreach (var property in element.EnumerateObject())
                {
                    table[property.Name] = Decode(property.Value);
                }
                return table;
            case JsonValueKind.Array:
                var list = new ArrayList();
                foreach (var item in element.EnumerateArray())
                {
                    list.Add(Decode(item));
                }
                return list;
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.Number:
                // Every number becomes a double, so 3 decodes as 3.0 and large integers can lose
                // precision.
                return element.GetDouble();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            default:
                return null;
        }
    }

    static void Encode(Utf8JsonWriter writer, object value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
        }
        else if (value is string || value is char)
        {
            // Strings are tested before IEnumerable because a string is enumerable and would
            // otherwise be written as an array of chars.
            writer.WriteStringValue(value.ToString());
        }
        else if (value is bool)
        {
            writer.WriteBooleanValue((bool)value);
        }
        else if (value is IDictionary)
        {
            // Dictionaries are tested before IEnumerable because they are also enumerable; keys
            // are written with ToString, so a key of 1 becomes "1".
            writer.WriteStartObject();
            foreach (DictionaryEntry entry in (IDictionary)value)
            {
                writer.WritePropertyName(entry.Key.ToString());
                Encode(writer, entry.Value);
            }
            writer.WriteEndObject();
        }
        else if (value is IEnumerable)
        {
            writer.WriteStartArray();
            foreach (var item in (IEnumerable)value)
            {
                Encode(writer, item);
            }
            writer.WriteEndArray();
        }
        else
        {
            writer.WriteNumberValue(Convert.ToDouble(value));
        }
    }
}
