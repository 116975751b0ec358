using System;

namespace WelleRex
{
    /// <summary>
    /// 큐 꺼내기 완료 이벤트 정보
    /// </summary>
    public class DidDequeueEventArgs<T> : EventArgs
    {
        private T _item;

        public DidDequeueEventArgs(T item)
        {
            _item = item;
        }

        /// <summary>
        /// 꺼낸 항목
        /// </summary>
        public T Item
        {
            get { return _item; }
        }
    }
}
