// Working replacement of Unity Test Tools' IntegrationTest: a test script reports that it passed or failed (a failed
// assertion fails it); the first result stands, and the test runner reads it.
public static class IntegrationTest
{
    public enum TestResult
    {
        Running,
        Passed,
        Failed,
    }

    public static TestResult Result { get; private set; }

    public static string Message { get; private set; }

    // A new test begins
    public static void Reset()
    {
        Result = TestResult.Running;
        Message = null;
    }

    public static void Pass()
    {
        if (Result == TestResult.Running)
        {
            Result = TestResult.Passed;
        }
    }

    public static void Fail(string sReason)
    {
        if (Result == TestResult.Running)
        {
            Result = TestResult.Failed;
            Message = sReason;
        }
    }

    public static void Assert(bool bCondition)
    {
        Assert(bCondition, "the condition is false");
    }

    public static void Assert(bool bCondition, string sMessage)
    {
        if (!bCondition)
        {
            Fail("Assertion failed: " + sMessage);
        }
    }
}
