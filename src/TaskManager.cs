/*
 * Runs callbacks from one static schedule measured in milliseconds. Per-frame tasks (repeat -1)
 * sit at the front of TaskList and run every Update, and timed tasks follow in nextExecTime order.
 * TaskHash and TaskDict index the same tasks by id and by delegate, and each removal path clears
 * all three collections and sets destroyed.
 */
using System.Collections.Generic;
using System;
using UnityEngine;


public sealed class TaskManager : MonoBehaviour
{
	private class Task
	{
		public int id;
		public int repeat;
		public int interval;
		public int nextExecTime;
		public Action action;
		public bool ignoreTimeScale;
		public bool destroyed;

		public Task(Action action)
			: this(action, 0, -1, 0, true)
		{
		}

		public Task(Action action, int interval, int repeat, int nextExecTime, bool ignoreTimeScale)
		{
			// The counter is pre-incremented, so ids start at 1 and 0 can stand for no task, which
			// Remove(ref) writes back to the caller.
			id = ++uniqueId;

			this.action = action;
			this.repeat = repeat;
			this.interval = interval;
			this.nextExecTime = nextExecTime;
			this.ignoreTimeScale = ignoreTimeScale;
			this.destroyed = false;
		}
	}

	static int uniqueId;
	static List<Task> TaskList = new List<Task>();
	static Dictionary<int, Task> TaskHash = new Dictionary<int, Task>();
	static Dictionary<Action, Task> TaskDict = new Dictionary<Action, Task>();
    static bool mIsInternal;

	public static int GetTimer()
	{
		return GetTimer(true);
	}

	public static int GetTimer(bool ignoreTimeScale)
	{
		if (ignoreTimeScale)
		{
			// Truncated to whole milliseconds, so 1.2345 s gives 1234; the realtime clock ignores
			// Time.timeScale, while Time.time follows it.
			return (int)(Time.realtimeSinceStartup * 1000);
		}
		else
		{
			return (int)(Time.time * 1000);
		}
	}

	public static int EnterFrame(Action action)
	{
		return Add(action, 0, -1, true);
	}

	public static int Interval(Action action, int interval)
	{
		// Repeat 0 means endless, because Update only counts down positive repeats.
		return Add(action, interval, 0, true);
	}

	public static int Interval(Action action, int interval, bool ignoreTimeScale)
	{
		return Add(action, interval, 0, ignoreTimeScale);
	}

	public static int Interval(Action action, int interval, int repeatCount)
	{
		return Add(action, interval, repeatCount, true);
	}

	public static int Interval(Action action, int interval, int repeatCount, bool ignoreTimeScale)
	{
		return Add(action, interval, repeatCount, ignoreTimeScale);
	}

	public static int Timeout(Action action)
	{
		return Add(action, 0, 1, true);
	}

	public static int Timeout(Action action, bool ignoreTimeScale)
	{
		return Add(action, 0, 1, ignoreTimeScale);
	}

	public static int Timeout(Action action, int interval)
	{
		return Add(action, interval, 1, true);
	}

	public static int Timeout(Action action, int interval, bool ignoreTimeScale)
	{
		return Add(action, interval, 1, ignoreTimeScale);
	}

	public static bool Remove(ref int taskId)
	{
		Task t;

		if (TaskHash.TryGetValue(taskId, out t))
		{
			t.destroyed = true;
			TaskDict.Remove(t.action);
			TaskHash.Remove(taskId);
			TaskList.Remove(t);
			taskId = 0;

			return true;
		}

		return false;
	}

	public static bool Remove(Action action)
	{
		Task t;

		if (TaskDict.TryGetValue(action, out t))
		{
			t.destroyed = true;
			TaskDict.Remove(action);
			TaskHash.Remove(t.id);
			TaskList.Remove(t);

			return true;
		}

		return false;
	}

	private static int Add(Action action, int interval, int repeatCount, bool ignoreTimeScale)
	{
		Task t;

		// Only one task is kept per delegate: adding the same action again returns the existing id
		// and keeps its old timing.
		if (TaskDict.TryGetValue(action, out t))
		{
			return t.id;
		}

		t = new Task(action, interval, repeatCount, GetTimer(ignoreTimeScale) + interval, ignoreTimeScale);

		if (repeatCount == -1)
		{
			// Stays 0 when no timed task exists, so the new per-frame task goes in first;
			// otherwise it goes just before the first timed task.
			int sIndex = 0;

			for (int si = 0, sn = TaskList.Count; si < sn; si++)
			{
				if (TaskList[si].repeat != -1)
				{
					sIndex = si;
					break;
				}
			}

			TaskList.Insert(sIndex, t);
		}
		else
		{
			InsertTask(t);
		}

		TaskHash.Add(t.id, t);
		TaskDict.Add(t.action, t);

		return t.id;
	}

	private static void InsertTask(Task task)
	{
		int start = 0;
		int end = TaskList.Count;
		int mid = end;
		Task temp;

		// Per-frame entries push the search right, and an equal nextExecTime stops it; the task is
		// inserted at the last probed index, or at 0 in an empty list.
		while (start < end)
		{
			mid = (start + end) / 2;
			temp = TaskList[mid];

			if (temp.repeat == -1)
			{
				start = mid + 1;
			}
			else
			{
				if (task.nextExecTime > temp.nextExecTime)
				{
					start = mid + 1;
				}
				else if (task.nextExecTime < temp.nextExecTime)
				{
					end = mid - 1;
				}
				else
				{
					break;
				}
			}
		}

		TaskList.Insert(mid, task);
	}

	void OnEnable()
	{
		if (!mIsInternal)
		{
			enabled = false;
		}
	}

	void Update()
	{
		int rTimer = GetTimer();
		int sTimer = GetTimer(false);
		// Iterating a snapshot lets callbacks add or remove tasks mid-frame; removed ones are
		// skipped through destroyed.
		Task[] tasks = TaskList.ToArray();
		Task task;

		for (int i = 0, n = tasks.Length; i < n; i++)
		{
			task = tasks[i];

			if (task.destroyed)
			{
				continue;
			}
			else if (task.repeat == -1)
			{
				task.action.Invoke();
			}
			else
			{
				int timer = task.ignoreTimeScale ? rTimer : sTimer;

				if (timer < task.nextExecTime)
				{
					continue;
				}

				TaskList.Remove(task);

				if (task.repeat > 0)
				{
					// The last run unregisters the task before invoking, so the callback may add
					// the same action again as a new task.
					if (--task.repeat == 0)
					{
						TaskHash.Remove(task.id);
						TaskDict.Remove(task.action);
						task.destroyed = true;
					}
				}

				task.action.Invoke();

				if (!task.destroyed)
				{
					// The next run is measured from this frame's time, not the scheduled one:
					// interval 100 run at 1005 next fires at 1105 or later.
					task.nextExecTime = timer + task.interval;
					InsertTask(task);
				}
			}
		}
	}
}
