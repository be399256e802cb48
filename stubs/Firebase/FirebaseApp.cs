// Stand-in for Firebase (Firebase.FirebaseApp): the dependency check always finds Firebase available
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus { Available, UnavailableOther }

    public class FirebaseApp
    {
        public static DependencyTask CheckAndFixDependenciesAsync()
        {
            var task = new DependencyTask();
            task.RunSynchronously();
            return task;
        }
    }

    // A completed Task<DependencyStatus> whose ContinueWith runs at once on the calling thread. Continuations that
    // the callback itself adds to other tasks (the remote-config fetch) run at once too, so no thread is involved.
    public class DependencyTask : Task<DependencyStatus>
    {
        public DependencyTask() : base(() => DependencyStatus.Available) { }

        public Task ContinueWith(Action<DependencyTask> continuation)
        {
            return Task.Factory.StartNew(() => continuation(this), CancellationToken.None, TaskCreationOptions.None, new InlineScheduler());
        }

        class InlineScheduler : TaskScheduler
        {
            protected override void QueueTask(Task task) => TryExecuteTask(task);
            protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) => TryExecuteTask(task);
            protected override IEnumerable<Task> GetScheduledTasks() => new Task[0];
        }
    }
}
