/*
 * Counts references with Retain and Release, and calls the overridable OnZeroReference when a
 * Release brings the count to exactly zero. The count starts at 0.
 */
namespace Util.Res.Helper
{
    /// <summary>
    /// 引用计数基础类型
    /// </summary>
    public class ReferenceCounter : IReferenceCounter
    {
        /// <summary>
        /// 当前引用计数
        /// </summary>
        public int referenceCount
        {
            get;
            protected set;
        }

        protected ReferenceCounter()
        {
            referenceCount = 0;
        }

        /// <summary>
        /// 保留引用计数
        /// </summary>
        public void Retain()
        {
            referenceCount++;
        }

        /// <summary>
        /// 释放引用计数
        /// </summary>
        public void Release()
        {
            // Only reaching exactly zero triggers the hook. Retain twice and Release twice fires
            // it once, on the second Release. Releasing from 0 gives -1 and does not fire it.
            referenceCount--;
            if (referenceCount == 0)
            {
                OnZeroReference();
            }
        }

        /// <summary>
        /// 引用计数为0时的回调
        /// </summary>
        protected virtual void OnZeroReference()
        {
        }
    }
}
