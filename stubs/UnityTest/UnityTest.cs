// Stand-in for Unity's test tools: empty shells of the types the scripts name.
namespace UnityTest
{
    public enum TestResultState
    {
    }

    public class AssertionComponent
    {
    }

    public interface ITestComponent
    {
    }

    public class TestComponent
    {
    }

    public class TestResult
    {
    }
}
