/*
 * Runs actions after a delay: AddSchedule stamps each task with a due time, and every Update
 * removes the due tasks and runs each of them once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CL
{
    /// <summary>
    /// 定时任务, 时间单位毫秒 (游戏时间)
    /// </summary>
    public class TimeUtil : MonoSingleton<TimeUtil>
    {
        public class TaskEvent
        {
            public Action Action;
            public long Delay;
            public float TimeRun;

            public TaskEvent(Action action, long delay)
            {
                Action = action;
                Delay = delay;
            }
        }

        readonly List<TaskEvent> mTasks = new List<TaskEvent>();

        public void AddSchedule(Action action, long delay)
        {
            AddSchedule(new TaskEvent(action, delay));
        }

        public void AddSchedule(TaskEvent task)
        {
            // Converts milliseconds to seconds of scaled game time: a delay of 1500 at Time.time
            // 10 makes the task due at 11.5, and nothing comes due while the time scale is zero.
            task.TimeRun = Time.time + task.Delay / 1000f;
            mTasks.Add(task);
        }

        void Update()
        {
            // 任务中可能再添加任务, 所以先取出到期的
            var due = mTasks.FindAll(t => t.TimeRun <= Time.time);
            // Uses the same Time.time as the FindAll above within one Update, so it removes
            // exactly the tasks collected.
            mTasks.RemoveAll(t => t.TimeRun <= Time.time);
            // 一个任务出错不影响其它到期的任务
            foreach (var task in due)
            {
                try
                {
                    task.Action();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
