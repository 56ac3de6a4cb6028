/// <summary>
/// Read-only test result: duration, executed and success flags, names, id, message, result state
/// and stack trace.
/// </summary>
public interface ITestResult
{
    double Duration { get; }
    bool Executed { get; }
    string FullName { get; }
    string Id { get; }
    bool IsSuccess { get; }
    string Message { get; }
    string Name { get; }
    UnityTest.TestResultState ResultState { get; }
    string StackTrace { get; }
}
