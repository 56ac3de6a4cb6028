/*
 * Binary JSON node tags 1 to 7, matching SimpleJSON.JSONBinaryTag, plus LongValue as 8.
 */
namespace FendeNor.MatchEngine.Libs.SimpleJSON
{
    public enum JSONBinaryTag
    {
        Array = 1,
        BoolValue = 6,
        Class = 2,
        DoubleValue = 5,
        FloatValue = 7,
        IntValue = 4,
        LongValue = 8,
        Value = 3
    }
}
