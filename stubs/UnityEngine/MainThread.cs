// Stand-in for the Unity engine: the main thread. Game code (frames, scene builds, host calls into the game)
// runs inside a task on this TaskScheduler, so a ContinueWith without a scheduler is queued here rather than
// to the thread pool; queued tasks run on the main thread at the start of the next frame.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	internal sealed class MainThread : TaskScheduler
	{
		internal static readonly MainThread scheduler = new MainThread();
		readonly Queue<Task> queue = new Queue<Task>();
		Thread thread;

		/// <summary>Runs the game code inline as a task on this scheduler (at once when already on it);
		/// an exception it throws is thrown on.</summary>
		internal static void Run(Action action)
		{
			if (TaskScheduler.Current == scheduler)
			{
				action();
				return;
			}
			scheduler.thread = Thread.CurrentThread;
			Task task = new Task(action);
			task.RunSynchronously(scheduler);
			task.GetAwaiter().GetResult();
		}

		/// <summary>Runs the tasks queued before this call (those they queue wait for the next frame).</summary>
		internal static void Drain()
		{
			int count;
			lock (scheduler.queue) count = scheduler.queue.Count;
			for (int i = 0; i < count; i++)
			{
				Task task;
				lock (scheduler.queue) task = scheduler.queue.Dequeue();
				scheduler.TryExecuteTask(task);
			}
		}

		internal static void Clear()
		{
			lock (scheduler.queue) scheduler.queue.Clear();
		}

		protected override void QueueTask(Task task)
		{
			lock (queue) queue.Enqueue(task);
		}

		protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
		{
			return Thread.CurrentThread == thread && TryExecuteTask(task);
		}

		protected override IEnumerable<Task> GetScheduledTasks()
		{
			lock (queue) return queue.ToArray();
		}

		public override int MaximumConcurrencyLevel { get { return 1; } }
	}
}
