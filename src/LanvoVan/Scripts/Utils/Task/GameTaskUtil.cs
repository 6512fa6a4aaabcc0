/*
 * Runs delayed and repeating callbacks from a lazily created MonoBehaviour singleton, with times
 * kept in milliseconds of Time.time. AddTimeTask places a new task in tmpTaskList. On each Update,
 * tasks move from tmpTaskList into normalTaskList, tasks marked by DeleteTask are removed, and
 * then every due task runs. Task ids come from GetTid and are tracked in tidList so that live ids
 * are not handed out twice. Everything runs on Unity's main thread inside Update.
 */
using System;
using System.Collections.Generic;
using LanvoVan.Scripts.Common;
using UnityEngine;

namespace LanvoVan.Scripts.Utils.Task
{
    /// <summary>
    /// 时间任务工具
    /// </summary>
    public class GameTaskUtil : MonoBehaviour
    {
        /// <summary>
        /// 当前时间任务
        /// </summary>
        private readonly List<PeTimeTask> normalTaskList = new List<PeTimeTask>();

        /// <summary>
        /// 临时的时间任务
        /// </summary>
        private readonly List<PeTimeTask> tmpTaskList = new List<PeTimeTask>();

        /// <summary>
        /// Holds the ids currently in use, so GetTid can skip them.
        /// </summary>
        private readonly List<int> tidList = new List<int>();

        /// <summary>
        /// The last id counter value handed out by GetTid.
        /// </summary>
        private int tid;

        private static GameTaskUtil INSTANCE;

        /// <summary>
        /// The first access creates a GameObject named "GameTaskUtil" and attaches this component.
        /// DeleteTask reads INSTANCE directly, so it never creates one.
        /// </summary>
        public static GameTaskUtil instance
        {
            get
            {
                if (INSTANCE != null)
                {
                    return INSTANCE;
                }

                GameObject go = new GameObject("GameTaskUtil");
                INSTANCE = go.AddComponent<GameTaskUtil>();
                return INSTANCE;
            }
        }

        /// <summary>
        /// The order matters. Promotion comes first, so a task added during the previous frame can
        /// fire this frame. Disposed tasks are removed before DoTheTask runs.
        /// </summary>
        private void Update()
        {
            AddTempToOfficeList();
            RemoveDisPoseTask();
            DoTheTask();
        }

        private void AddTaskToTempList(PeTimeTask task)
        {
            tmpTaskList.Add(task);
            tidList.Add(task.id);
        }

        /// <summary>
        /// Moves every waiting task into the active list, keeping their order, then empties the
        /// waiting list.
        /// </summary>
        private void AddTempToOfficeList()
        {
            if (tmpTaskList.IsNullOrEmpty())
            {
                return;
            }

            foreach (var task in tmpTaskList)
            {
                normalTaskList.Add(task);
            }

            tmpTaskList.Clear();
        }

        /// <summary>
        /// Walks the list backwards, so RemoveAt(i) only shifts entries that have already been
        /// visited.
        /// </summary>
        private void DoTheTask()
        {
            for (int i = normalTaskList.Count - 1; i >= 0; i--)
            {
                PeTimeTask task = normalTaskList[i];
                if (task.isDispose)
                {
                    continue;
                }

                // Time.time is in seconds and destTime is in milliseconds, hence the factor of
                // 1000.
                if (Time.time * 1000 < task.destTime)
                {
                    continue;
                }

                task.callBack?.Invoke();
                // A negative count, such as the default -1, is never decremented, so the task
                // repeats until deleted. With count 3 the callback runs three times. A count of 0
                // runs once, because it is already 0 when checked.
                if (task.count > 0)
                {
                    task.count--;
                }

                if (task.count == 0)
                {
                    RemoveTaskId(task.id);
                    normalTaskList.RemoveAt(i);
                    continue;
                }

                // The next due time is set from the scheduled time, not the current time. After a
                // long frame, the task fires once per frame until it has caught up.
                task.destTime += task.delay;
            }
        }

        /// <summary>
        /// 添加时间任务
        /// 注意：因为时间任务是异步，为了线程安全，内部做了一次缓存哦（就是慢一帧执行的意思）
        /// </summary>
        /// <param name="callBack">任务执行回调</param>
        /// <param name="delay">延迟啊，默认是1000ms</param>
        /// <param name="count">执行次数，默认是一直执行，直到主动调用deletetask方法来删除。</param>
        /// <param name="timeUnit">时间单位类型</param>
        /// <returns>任务id，可用于变更或者删除</returns>
        public int AddTimeTask(Action callBack, float delay = 1000, int count = -1,
            PeTimeEnum timeUnit = PeTimeEnum.MILLISECOND)
        {
            // Converts delay to milliseconds, for example 2 SECOND gives 2000 and 1.5 MINUTE gives
            // 90000. An unknown unit is logged and the value is used as milliseconds.
            switch (timeUnit)
            {
                case PeTimeEnum.MILLISECOND:
                    break;
                case PeTimeEnum.SECOND:
                    delay = delay * 1000.0f;
                    break;
                case PeTimeEnum.MINUTE:
                    delay = delay * 1000 * 60.0f;
                    break;
                case PeTimeEnum.HOUR:
                    delay = delay * 1000 * 60 * 60f;
                    break;
                case PeTimeEnum.DAY:
                    delay = delay * 1000 * 60 * 60 * 24f;
                    break;
                default:
                    DormezoLogger.Log("Add Task TimeUnit Type Error...");
                    break;
            }

            int newTid = GetTid();
            // The first run is due delay milliseconds from now.
            float time = Time.time * 1000 + delay;
            PeTimeTask task = new PeTimeTask(newTid, time, callBack, count, delay);
            AddTaskToTempList(task);
            return newTid;
        }

        /// <summary>
        /// 删除任务
        /// </summary>
        /// <param name="taskId">任务id</param>
        public static bool DeleteTask(int taskId)
        {
            if (INSTANCE == null)
            {
                return false;
            }

            for (int i = 0; i < INSTANCE.normalTaskList.Count; i++)
            {
                PeTimeTask task = INSTANCE.normalTaskList[i];
                if (task.id != taskId)
                {
                    continue;
                }

                task.isDispose = true;
                return true;
            }

            for (int i = 0; i < INSTANCE.tmpTaskList.Count; i++)
            {
                PeTimeTask task = INSTANCE.tmpTaskList[i];
                if (task.id != taskId)
                {
                    continue;
                }

                task.isDispose = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 移除标记删除的任务
        /// </summary>
        private void RemoveDisPoseTask()
        {
            // Removes each task marked by DeleteTask from both lists and removes one occurrence of
            // its id from tidList.
            for (int i = 0; i < INSTANCE.normalTaskList.Count; i++)
            {
                PeTimeTask task = INSTANCE.normalTaskList[i];
                if (!task.isDispose)
                {
                    continue;
                }

                INSTANCE.normalTaskList.RemoveAt(i);
                INSTANCE.tidList.Remove(task.id);
            }

            for (int i = 0; i < INSTANCE.tmpTaskList.Count; i++)
            {
                PeTimeTask task = INSTANCE.tmpTaskList[i];
                if (!task.isDispose)
                {
                    continue;
                }

                INSTANCE.tmpTaskList.RemoveAt(i);
                INSTANCE.tidList.Remove(task.id);
            }
        }

        /// <summary>
        /// 替换任务
        /// </summary>
        /// <param name="taskId">需要替换的任务的id</param>
        /// <param name="callBack">新的任务回调</param>
        /// <param name="delay">新的任务间隔</param>
        /// <param name="count">新的任务次数</param>
        /// <param name="timeUnit">新的间隔单位</param>
        /// <returns></returns>
        public bool ReplaceTask(int taskId, Action callBack, float delay, int count = 1,
            PeTimeEnum timeUnit = PeTimeEnum.MILLISECOND)
        {
            // Uses the same unit conversion as AddTimeTask, but count defaults to 1 here.
            switch (timeUnit)
            {
                case PeTimeEnum.MILLISECOND:
                    break;
                case PeTimeEnum.SECOND:
                    delay = delay * 1000.0f;
                    break;
                case PeTimeEnum.MINUTE:
                    delay = delay * 1000 * 60.0f;
                    break;
                case PeTimeEnum.HOUR:
                    delay = delay * 1000 * 60 * 60f;
                    break;
                case PeTimeEnum.DAY:
                    delay = delay * 1000 * 60 * 60 * 24f;
                    break;
                default:
                    DormezoLogger.Log("Add Task TimeUnit Type Error...");
                    break;
            }

            float time = Time.time * 1000 + delay;
            // The replacement keeps the old id and is a new object, so an earlier delete mark is
            // not carried over. Its first run is due delay milliseconds from now.
            PeTimeTask nextTask = new PeTimeTask(taskId, time, callBack, count, delay);
            bool isRep = false;
            // The lambda only detects whether the id is present; FindIndex then finds the slot to
            // overwrite. The waiting list is checked before the active list, and a task replaced
            // in the waiting list still waits to be promoted.
            IterateTempTaskList(task =>
            {
                if (task.id != taskId)
                {
                    return;
                }

                isRep = true;
                return;
            });
            if (isRep)
            {
                tmpTaskList[tmpTaskList.FindIndex(t => t.id == taskId)] = nextTask;
            }

            if (isRep == false)
            {
                IterateNormalTaskList(task =>
                    {
                        if (task.id != taskId)
                        {
                            return;
                        }

                        isRep = true;
                        return;
                    }
                );
                if (isRep)
                {
                    normalTaskList[normalTaskList.FindIndex(t => t.id == taskId)] = nextTask;
                }
            }

            // true means a task with this id was found in either list and replaced.
            return isRep;
        }

        /// <summary>
        /// Removes one occurrence of the id, so it can be handed out again.
        /// </summary>
        private void RemoveTaskId(int taskId)
        {
            if (tidList.Contains(taskId))
            {
                tidList.Remove(taskId);
            }
        }

        /// <summary>
        /// Does nothing when the waiting list is empty.
        /// </summary>
        private void IterateTempTaskList(Action<PeTimeTask> action)
        {
            if (tmpTaskList.IsNullOrEmpty())
            {
                return;
            }

            foreach (PeTimeTask task in tmpTaskList)
            {
                action.Invoke(task);
            }
        }

        /// <summary>
        /// Does nothing when the active list is empty.
        /// </summary>
        private void IterateNormalTaskList(Action<PeTimeTask> action)
        {
            if (normalTaskList.IsNullOrEmpty())
            {
                return;
            }

            foreach (PeTimeTask task in normalTaskList)
            {
                action.Invoke(task);
            }
        }

        /// <summary>
        /// Increments the counter and wraps to 0 just before int.MaxValue, then recurses past ids
        /// still in tidList. For example, with tid 4 and 5 in use, the result is 6. The id is
        /// recorded before it is returned.
        /// </summary>
        private int GetTid()
        {
            tid++;
            if (tid == int.MaxValue)
            {
                tid = 0;
            }

            if (tidList.Contains(tid))
            {
                return GetTid();
            }

            tidList.Add(tid);
            return tid;
        }
    }

    /// <summary>
    /// 时间任务
    /// </summary>
    public class PeTimeTask
    {
        /// <summary>
        /// 任务id
        /// </summary>
        public readonly int id;

        /// <summary>
        /// 目标执行时间
        /// </summary>
        public float destTime;

        /// <summary>
        /// 任务执行时的回调
        /// </summary>
        public readonly Action callBack;

        /// <summary>
        /// 延迟
        /// </summary>
        public readonly float delay;

        /// <summary>
        /// 执行次数
        /// </summary>
        public int count;

        /// <summary>
        /// 标记任务为删除状态
        /// </summary>
        public bool isDispose;

        /// <summary>
        /// isDispose starts false. destTime and delay are in milliseconds measured against
        /// Time.time.
        /// </summary>
        public PeTimeTask(int id, float destTime, Action callBack, int count, float delay)
        {
            this.destTime = destTime;
            this.count = count;
            this.delay = delay;
            this.callBack = callBack;
            this.id = id;
        }
    }
}
