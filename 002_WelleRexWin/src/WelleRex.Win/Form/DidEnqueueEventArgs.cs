using System;

namespace WelleRex
{
    /// <summary>
    /// 큐 적재 완료 이벤트 정보
    /// </summary>
    public class DidEnqueueEventArgs<T> : EventArgs
    {
        private T _item;

        public DidEnqueueEventArgs(T item)
        {
            _item = item;
        }

        /// <summary>
        /// 적재된 항목
        /// </summary>
        public T Item
        {
            get { return _item; }
        }
    }
}
