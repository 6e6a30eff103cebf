using System.Collections;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace Meta
{
    /// <summary>
    /// Lets a coroutine wait for a task:
    /// yield return Awaiters.WaitForTask(task).WaitForCompletionRoutine();
    /// </summary>
    public static class Awaiters
    {
        public static TaskWait WaitForTask(Task task)
        {
            return new TaskWait(task);
        }

        public class TaskWait
        {
            private readonly Task _task;

            public TaskWait(Task task)
            {
                _task = task;
            }

            /// <summary>
            /// Yields a frame at a time until the task ends; a failed task throws its exception
            /// into the coroutine, as awaiting it would.
            /// </summary>
            public IEnumerator WaitForCompletionRoutine()
            {
                while (!_task.IsCompleted)
                    yield return null;

                if (_task.IsFaulted)
                    ExceptionDispatchInfo.Capture(_task.Exception.InnerException).Throw();
            }
        }
    }
}
