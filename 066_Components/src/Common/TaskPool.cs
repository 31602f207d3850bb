/*
 * Keeps a FIFO queue of model/cmd/param tasks per id and runs them through a caller-supplied
 * coroutine-style delegate. Add fills queues, for example from AppController's launch handling.
 * Run attaches one runner per id. Update, called each frame by AppController, steps every runner
 * once and drops runners whose queue is empty. A runner holds the same queue object, so tasks
 * added after Run still reach it.
 */
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    public class TaskPool
    {
        public enum Status
        {
            Running,
            Done,
            Terminal
        }

        public delegate IEnumerator<Status> TaskDelegate(string model, string cmd, string parms);

        private class TaskQueue : Queue<Task>
        {
        }

        class TaskRunner
        {
            public TaskQueue Task;
            private TaskDelegate m_runner;
            private IEnumerator<Status> curr;

            public TaskRunner(TaskQueue task, TaskDelegate runner)
            {
                Task = task;
                this.m_runner = runner;
            }

            /// <summary>
            /// Returns false only when the current task has stopped running and nothing is left in
            /// the queue. A Done result, or an iterator that has ended, dequeues the next task. Its
            /// iterator is first advanced on the following call. A Terminal result clears the
            /// remaining queue, so the next call returns false.
            /// </summary>
            public bool Exec()
            {
                if (curr == null || !curr.MoveNext() || curr.Current != Status.Running)
                {
                    if (Task.Count == 0)
                    {
                        return false;
                    }

                    if (curr != null && curr.Current == Status.Terminal)
                    {
                        Task.Clear();
                    }
                    else
                    {
                        var currTask = Task.Dequeue();
                        curr = m_runner(currTask.Model, currTask.Cmd, currTask.Param);
                    }
                }

                return true;
            }
        }

        public struct Task
        {
            public string Model;
            public string Cmd;
            public string Param;

            public Task(string model, string cmd, string param)
            {
                Model = model;
                Cmd = cmd;
                Param = param;
            }
        }

        private static TaskPool s_instance;
        public static TaskPool Instance => s_instance ?? (s_instance = new TaskPool());

        private readonly Dictionary<string, TaskQueue> _taskQueues = new Dictionary<string, TaskQueue>();
        private readonly List<TaskRunner> _runningTasks = new List<TaskRunner>();

        public void Add(string id, string model, string cmd, string parms)
        {
            TaskQueue queue;
            if (!_taskQueues.TryGetValue(id, out queue))
            {
                queue = new TaskQueue();
                _taskQueues.Add(id, queue);
            }

            queue.Enqueue(new Task(model, cmd, parms));
        }

        /// <summary>
        /// Only the first queued task whose Model matches is compared by Cmd. When none matches,
        /// the default Task with a null Cmd is compared.
        /// </summary>
        public bool Contains(string id, string model, string cmd)
        {
            TaskQueue queue;
            return _taskQueues.TryGetValue(id, out queue)
                   && queue.FirstOrDefault(t => t.Model == model).Cmd == cmd;
        }

        /// <summary>
        /// Ignored when the id has no queue or already has a runner, so at most one runner exists
        /// per id.
        /// </summary>
        public void Run(string id, TaskDelegate func)
        {
            TaskQueue queue;
            if (_taskQueues.TryGetValue(id, out queue) && FindRunningTask(id) == null)
            {
                _runningTasks.Add(new TaskRunner(queue, func));
            }
        }

        /// <summary>
        /// With clear set to false, the runner stops but its queue keeps its tasks, so a later Run
        /// can pick them up.
        /// </summary>
        public void Terminal(string id, bool clear = true)
        {
            var runner = FindRunningTask(id);
            if (runner == null)
            {
                return;
            }

            if (clear /*  force terminate or not */)
            {
                runner.Task.Clear();
            }

            _runningTasks.Remove(runner);
        }

        private TaskRunner FindRunningTask(string id)
        {
            TaskQueue queue;
            if (!_taskQueues.TryGetValue(id, out queue))
            {
                return null;
            }

            for (int i = _runningTasks.Count - 1; i > -1; i--)
            {
                if (_runningTasks[i].Task == queue)
                {
                    return _runningTasks[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Iterates backwards so that RemoveAt does not shift runners that have not yet been
        /// visited this frame.
        /// </summary>
        public void Update()
        {
            for (int i = _runningTasks.Count - 1; i > -1; i--)
            {
                if (!_runningTasks[i].Exec())
                {
                    _runningTasks.RemoveAt(i);
                }
            }
        }
    }
}
