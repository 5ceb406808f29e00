/*
 * Contract for a test outcome: pass and completion flags, comments, result type, and start and end
 * times.
 */
using System;

namespace Velribex.DLL.TestData.Test.Common
{
    public interface ITestResult
    {
        bool Completed { get; set; }
        bool Result { get; set; }
        String Comments { get; set; }
        TestResultType ResultType { get; set; }
        DateTime StartedTime { get; set; }
        DateTime EnddedTime { get; set; }
    }
}
