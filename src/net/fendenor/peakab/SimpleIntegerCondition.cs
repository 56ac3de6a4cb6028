/*
 * Base for conditions that compare an integer with a threshold parsed from text such as "<5",
 * ">10" or "7". Subclasses implement IsConditionMet and can call CompareWithValue.
 */
using System.Text.RegularExpressions;

namespace net.fendenor.peakab
{
    public abstract class SimpleIntegerCondition : ICondition
    {
        public string Name;
        public int value;
        public char operation;

        public abstract bool IsConditionMet();

        public SimpleIntegerCondition (string name, string conditionValue)
        {
            Name = name;

            if (conditionValue != null) {
                // Whitespace is stripped first, so " > 10 " becomes ">10", giving operation '>'
                // and value 10. An empty or all-blank string throws when its first character is
                // read.
                conditionValue = Regex.Replace (conditionValue, @"\s+", string.Empty);
                char operationChar = conditionValue [0];
                switch (operationChar) {
                    case '<':
                    case '>':
                    case '=':
                        operation = operationChar;
                        value = int.Parse (conditionValue.Substring (1));
                        break;
                    // A value with no leading operator, such as "7", is treated as equality.
                    default:
                        value = int.Parse (conditionValue);
                        operation = '=';
                        break;

                }
            }
        }

        public bool CompareWithValue (int valueToCompare)
        {
            switch (operation) {
                case '<':
                        return (valueToCompare < value);
                case '=':
                        return (valueToCompare == value);
                case '>':
                        return (valueToCompare > value);
            }
            // Reached when conditionValue was null and operation kept its default char, so the
            // comparison is always false.
            return false;
        }
    }
}
