/*
 * Wraps one Resources asset identified by its path and tracks it through WAITING, LOADING and
 * READY. LoadSync calls Resources.Load directly. LoadAsync hands the object to ResourceUtil's
 * queue, which later runs DoLoadAsync as a coroutine. Listeners registered before a load finishes
 * get its result once and are then cleared. When the reference count drops to zero outside a load,
 * a READY asset is unloaded, removed from ResLoader's global pool, and put back to WAITING so it
 * can be loaded again.
 */
using System;
using System.Collections;
using LanvoVan.Scripts.Utils;
using UnityEngine;
using Util.Res.Helper;

namespace Util.Res.UnityRes
{
    /// <summary>
    /// 资源对象
    /// </summary>
    public class ResObject : ReferenceCounter, IResources, IEnumeratorTask
    {
        /// <summary>
        /// 资源对象
        /// </summary>
        public UnityEngine.Object asset
        {
            get;
            protected set;
        }

        /// <summary>
        /// 资源路径
        /// </summary>
        public string path
        {
            get;
            protected set;
        }

        /// <summary>
        /// 资源加载状态
        /// </summary>
        public ResLoadState resLoadState
        {
            get;
            protected set;
        }

        /// <summary>
        /// 是否可以加载
        /// </summary>
        public bool loadable => resLoadState == ResLoadState.WAITING;

        /// <summary>
        /// A multicast delegate of pending listeners, cleared each time OnResLoadDone runs.
        /// </summary>
        protected Action<bool, IResources> onResLoadDoneAction = null;

        public ResObject(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// 同步的立刻加载当前资源
        /// </summary>
        /// <returns>
        /// true:加载成功；false加载失败
        /// 加载失败可能的原因：
        /// 1.资源加载状态是非得WAITING状态；
        /// 2.路径无效
        /// 3.资源加载失败
        /// </returns>
        public virtual bool LoadSync()
        {
            // Only WAITING allows a load, so calling this on a READY object returns false even
            // though its asset is present.
            if (!loadable)
            {
                return false;
            }

            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            resLoadState = ResLoadState.LOADING;
            asset        = Resources.Load(path);
            if (asset == null)
            {
                Debug.LogErrorFormat("ResObject ===> Failed to Load Asset From Resources: {0}", path);
                OnResLoadDone(false);
                return false;
            }

            // On success the state becomes READY and pending listeners get true.
            resLoadState = ResLoadState.READY;
            OnResLoadDone(true);
            return true;
        }

        /// <summary>
        /// 异步的加载当前资源
        /// </summary>
        public virtual void LoadAsync()
        {
            // Unlike LoadSync, this does not check loadable; loading starts only when ResourceUtil
            // starts this task.
            resLoadState = ResLoadState.LOADING;
            ResourceUtil.AddAsyncLoadTask(this);
        }

        /// <summary>
        /// 执行异步加载资源
        /// </summary>
        /// <param name="finishCallback"></param>
        /// <returns></returns>
        public virtual IEnumerator DoLoadAsync(Action finishCallback)
        {
            // If nothing holds a reference by the time the task runs, no load is attempted and
            // listeners get false. finishCallback is called on every exit path, and ResourceUtil
            // uses it to start its next queued task.
            if (referenceCount <= 0)
            {
                OnResLoadFailed();
                finishCallback();
                yield break;
            }

            ResourceRequest request = Resources.LoadAsync(path);
            // Yielding a ResourceRequest resumes the coroutine once Unity reports the request
            // finished.
            yield return request;
            if (!request.isDone)
            {
                OnResLoadFailed();
                finishCallback();
                yield break;
            }

            asset = request.asset;
            OnResLoadSuccess();
            finishCallback();
        }

        /// <summary>
        /// 实际的资源释放方法
        /// </summary>
        /// <returns></returns>
        protected virtual bool DoRealRelease()
        {
            // An object in the middle of a load cannot be released, so this returns false. WAITING
            // has nothing to release and counts as done.
            if (resLoadState == ResLoadState.LOADING)
            {
                return false;
            }

            if (resLoadState != ResLoadState.READY)
            {
                return true;
            }

            // Pending listeners are dropped without being called.
            onResLoadDoneAction = null;

            // 释放资源
            resLoadState = ResLoadState.WAITING;
            OnReleaseRes();
            return true;
        }

        /// <summary>
        /// 注册加载完成回调事件
        /// </summary>
        public void RegisteredLoadDoneEvent(Action<bool, IResources> onLoadDone)
        {
            // A null listener is ignored. On a READY object the listener is called at once and
            // synchronously; otherwise it waits for the next OnResLoadDone.
            if (onLoadDone == null)
            {
                return;
            }

            if (resLoadState == ResLoadState.READY)
            {
                onLoadDone(true, this);
            }
            else
            {
                onResLoadDoneAction += onLoadDone;
            }
        }

        /// <summary>
        /// 资源加载成功
        /// </summary>
        protected virtual void OnResLoadSuccess()
        {
            resLoadState = ResLoadState.READY;
            OnResLoadDone(true);
        }

        /// <summary>
        /// 资源加载失败
        /// </summary>
        protected virtual void OnResLoadFailed()
        {
            // Going back to WAITING makes the object loadable again.
            resLoadState = ResLoadState.WAITING;
            OnResLoadDone(false);
        }

        /// <summary>
        /// 调用资源加载完毕的回调
        /// </summary>
        /// <param name="result">
        /// 加载结果：
        /// True  - 加载成功
        /// False - 加载失败
        /// </param>
        protected virtual void OnResLoadDone(bool result)
        {
            // The listeners are cleared after they run, so each registered listener runs at most
            // once.
            onResLoadDoneAction?.Invoke(result, this);
            onResLoadDoneAction = null;
        }

        /// <summary>
        /// 释放资源，相关变量或属性置为空
        /// </summary>
        protected override void OnZeroReference()
        {
            // The release is skipped during a load; DoRealRelease would refuse it anyway.
            if (resLoadState == ResLoadState.LOADING)
            {
                return;
            }

            DoRealRelease();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected virtual void OnReleaseRes()
        {
            // 从缓存池移除
            if (ResLoader.GLOBAL_LOADED_ASSETS_POOL.Contains(this))
            {
                // Removing from the pool comes first, so the object leaves the pool even when it
                // holds no asset.
                ResLoader.GLOBAL_LOADED_ASSETS_POOL.Remove(this);
            }

            if (asset == null)
            {
                return;
            }

            // Resources.UnloadAsset cannot be used on GameObjects, so a prefab reference is only
            // dropped, not unloaded.
            if (!(asset is GameObject))
            {
                Resources.UnloadAsset(asset);
            }

            asset = null;
        }
    }
}
