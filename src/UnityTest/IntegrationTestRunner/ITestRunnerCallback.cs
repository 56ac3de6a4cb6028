/*
 * Declares notification methods for a test run: start with platform and planned tests, each test's
 * start and finish, interruption, and completion.
 */
using System.Collections.Generic;

namespace UnityTest.IntegrationTestRunner
{
    public interface ITestRunnerCallback
    {
        void RunFinished(List<TestResult> testResults);
        void RunStarted(string platform, List<TestComponent> testsToRun);
        void TestFinished(TestResult test);
        void TestRunInterrupted(List<ITestComponent> testsNotRun);
        void TestStarted(TestResult test);
    }
}
