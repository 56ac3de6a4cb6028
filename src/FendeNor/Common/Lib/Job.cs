using System.Collections;

namespace FendeNor.Common.Lib
{
    /// <summary>
    /// One step of a JobQueue: a coroutine that the queue runs to its end.
    /// </summary>
    public class Job
    {
        public readonly IEnumerator Routine;

        public Job(IEnumerator routine)
        {
            Routine = routine;
        }
    }
}
