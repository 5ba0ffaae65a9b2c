// Stand-in for the Unity engine: the main thread. Game code (frames, scene builds, host calls into the game)
// runs on the host's thread, as under the engine: a ContinueWith without a scheduler runs on the thread pool,
// where the engine's main-thread API throws (Check). Tasks queued to this TaskScheduler (Firebase's
// ContinueWithOnMainThread) run on the main thread at the start of the next frame.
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

		/// <summary>Runs the game code on the calling thread, which is the main thread from then on; an
		/// exception it throws is thrown on.</summary>
		internal static void Run(Action action)
		{
			scheduler.thread = Thread.CurrentThread;
			action();
		}

		/// <summary>What the engine does when its API is called off the main thread: it throws.</summary>
		internal static void Check(string api)
		{
			if (scheduler.thread != null && Thread.CurrentThread != scheduler.thread)
				throw new InvalidOperationException(api + " can only be called from the main thread.");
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
			scheduler.thread = Thread.CurrentThread;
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
