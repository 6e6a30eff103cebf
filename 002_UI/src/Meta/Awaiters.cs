using System.Collections;
using System.Threading.Tasks;

namespace Meta
{
    /// <summary>
    /// Lets a coroutine wait for a task: the routine yields a frame at a time until the task ends, and passes on
    /// the task's failure.
    /// </summary>
    public static class Awaiters
    {
        public static Task WaitForTask(Task task)
        {
            return task;
        }

        public static IEnumerator WaitForCompletionRoutine(this Task task)
        {
            while (!task.IsCompleted)
                yield return null;
            if (task.IsFaulted)
                throw task.Exception.GetBaseException();
        }
    }
}
