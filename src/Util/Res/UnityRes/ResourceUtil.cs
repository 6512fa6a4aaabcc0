/*
 * Static facade over one shared ResLoader for synchronous and asynchronous loads and releases,
 * plus helpers that read TextAssets as strings or JSON. Async work is kept in a linked list: tasks
 * are added at the end and taken from the front. Each task runs as a coroutine on ResMgr.instance
 * and reports completion through OnIEnumeratorTaskFinish.
 */
using System;
using System.Collections.Generic;
using LanvoVan.Scripts.Utils;
using UnityEngine;
using Util.Res.Helper;

namespace Util.Res.UnityRes
{
    public static class ResourceUtil
    {
        private static readonly ResLoader RES_LOADER = new ResLoader();
        
        /// <summary>
        /// Despite the name, this is first-in, first-out.
        /// </summary>
        private static LinkedList<IEnumeratorTask> ASYNC_LOAD_TASK_STACK = new LinkedList<IEnumeratorTask>();

        /// <summary>
        /// 加载资源
        /// </summary>
        /// <param name="path"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T Load<T>(string path) where T : UnityEngine.Object
        {
            return RES_LOADER.LoadSync<T>(path);
        }

        /// <summary>
        /// 异步加载资源
        /// </summary>
        /// <param name="path">资源路径</param>
        /// <param name="onLoad">加载回调</param>
        /// <typeparam name="T"></typeparam>
        public static void LoadAsync<T>(string path, Action<T> onLoad) where T : UnityEngine.Object
        {
            RES_LOADER.LoadAsync<T>(path, onLoad);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="resObject"></param>
        public static void Release(this ResObject resObject)
        {
            // The cast to IResources selects that Release overload on ResLoader.
            RES_LOADER.Release((IResources)resObject);
        }

        /// <summary>
        /// 通过路径释放资源
        /// </summary>
        /// <param name="path"></param>
        public static void Release(string path)
        {
            RES_LOADER.Release(path);
        }

        /// <summary>
        /// 释放所有资源
        /// </summary>
        public static void ReleaseAll()
        {
            RES_LOADER.ReleaseAll();
        }

        /// <summary>
        /// 添加异步任务
        /// </summary>
        /// <param name="task"></param>
        public static void AddAsyncLoadTask(IEnumeratorTask task)
        {
            if (task == null)
            {
                return;
            }

            ASYNC_LOAD_TASK_STACK.AddLast(task);
            // Each add starts the head of the queue at once, and each finishing task starts the
            // next one if any remain, so more than one load can run at the same time.
            TryStartNextIEnumeratorTask();
        }

        private static void OnIEnumeratorTaskFinish()
        {
            TryStartNextIEnumeratorTask();
        }

        private static void TryStartNextIEnumeratorTask()
        {
            if (ASYNC_LOAD_TASK_STACK.Count == 0)
            {
                return;
            }

            IEnumeratorTask task = ASYNC_LOAD_TASK_STACK.First.Value;
            ASYNC_LOAD_TASK_STACK.RemoveFirst();
            // The task leaves the queue before its coroutine starts, and the callback passed in
            // triggers the next start.
            ResMgr.instance.StartCoroutine(task.DoLoadAsync(OnIEnumeratorTaskFinish));
        }

        /// <summary>
        /// 加载JSON
        /// </summary>
        /// <param name="path"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T LoadJson<T>(string path)
        {
            // A missing asset gives default(T), and a parse failure also gives default(T) through
            // JsonUtil.
            var textAsset = Load<TextAsset>(path);
            if (textAsset != null)
            {
                return JsonUtil.ToObject<T>(textAsset.text);
            }

            return default(T);
        }

        /// <summary>
        /// 加载str
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string LoadStr(string path)
        {
            // There is no null check here, unlike in LoadJson, so a missing asset throws a
            // NullReferenceException.
            return Load<TextAsset>(path).text;
        }
    }
}
