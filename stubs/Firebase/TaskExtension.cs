// Stand-in for Firebase's task extensions: a continuation queued to the engine's main thread (the
// engine stand-in's MainThread scheduler), where it runs at the start of the next frame.
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Extensions
{
	public static class TaskExtension
	{
		public static Task ContinueWithOnMainThread(this Task task, Action<Task> continuation)
		{
			return task.ContinueWith(continuation, MainThread.scheduler);
		}

		public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation)
		{
			return task.ContinueWith(continuation, MainThread.scheduler);
		}
	}
}
