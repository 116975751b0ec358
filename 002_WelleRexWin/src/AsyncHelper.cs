/*
 * Runs delegates on background threads and keeps each started thread in a list guarded by the
 * list's SyncRoot. A shared lock inside the thread body makes delegates from one instance run one
 * after another, never together. AsyncRunOption decides what a new Run does while an earlier
 * thread is still alive. Stop, also reached from Dispose and the finalizer, aborts and joins live
 * threads and empties the list.
 */
using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;

namespace WelleRex
{
    public class AsyncHelper : IDisposable
    {
        private AsyncRunOption                      _runOpt;
        private List<Thread>                        _thrLst = new List<Thread>();
        /// <summary>
        /// Lock held for the whole body of ThreadProc, so a second started thread waits here until
        /// the first delegate returns.
        /// </summary>
        private object                              _dummy  = new object();
        private string                              _errMsg = "";

        #region 델리게이트
        public delegate void ASyncMethodHandler();
        public delegate void ASyncMethodParamHandler( object[] args );
        #endregion

        public AsyncHelper( AsyncRunOption runOpt )
        {
            _runOpt = runOpt;
        }
        ~AsyncHelper()
        {
            Dispose();
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// A null delegate fails with a message. While a thread is alive, Stop aborts it first and
        /// Escape returns true without starting anything; any other option starts another thread
        /// that queues on _dummy.
        /// </summary>
        private bool ThreadStart( object method, object[] args )
        {
            //파라미터 체크
            if( method == null )
            {
                _errMsg = "[Async] Parameter Error";
                return false;
            }

            //스레드의 상태를 체크
            if( IsRunning )
            {
                if( _runOpt == AsyncRunOption.Stop )
                    Stop();
                else if( _runOpt == AsyncRunOption.Escape )
                    return true;
            }

            Thread thr;
            thr               = new Thread( new ParameterizedThreadStart( ThreadProc ) );
            thr.IsBackground  = true;
            lock( ( (ICollection)_thrLst ).SyncRoot )
            {
                // The thread is listed before Start; IsRunning counts only alive threads, so an
                // unstarted or failed-to-start entry never reads as running, and Stop clears it
                // later.
                _thrLst.Add( thr );
            }

            try
            {
                // Packs the thread itself, the delegate and its arguments so ThreadProc can run
                // the delegate and then remove its own entry.
                thr.Start( new object[]{ thr, method, args } );
            }
            catch( Exception ex )
            {
                _errMsg = ex.Message;
                return false; 
            }
            return true;
        }
        private void ThreadProc( object arg )
        {
            lock( _dummy )
            {
                object[] tempArg = (object[])arg;
                // Parameterless delegates are called directly; anything else is cast to the
                // parameter form and gets the args array, which may be empty.
                if( tempArg[1] is ASyncMethodHandler )
                    ( (ASyncMethodHandler)tempArg[1] )();
                else
                    ( (ASyncMethodParamHandler)tempArg[1] )( (object[])tempArg[2] );

                //스레드 목록에서 빼고 리턴
                lock( ( (ICollection)_thrLst ).SyncRoot )
                {
                    // The entry is removed only when the delegate returns normally; an aborted
                    // thread leaves its entry for Stop to clear.
                    _thrLst.Remove( (Thread)tempArg[0] );
                }
            }
        }
        private bool ThreadCheck( Thread thread )
        {
            if( thread == null || !thread.IsAlive )
                return false;
            else
                return true;
        }

        public bool Run( ASyncMethodHandler method )
        {
            return ThreadStart( method, null );
        }
        public bool Run( ASyncMethodParamHandler method, params object[] args )
        {
            return ThreadStart( method, args );
        }
        public void Stop()
        {
            // Walks the list backwards, aborting each live thread and waiting for it with Join,
            // then clears every entry, finished ones included.
            lock( ( (ICollection)_thrLst ).SyncRoot )
            {
                for( int i = _thrLst.Count - 1; i > -1; i-- )
                {
                    if( ThreadCheck( _thrLst[ i ] ) )
                    {
                        _thrLst[ i ].Abort();
                        _thrLst[ i ].Join();
                    }
                }
                _thrLst.Clear();
            }
        }

        #region Properties
        /// <summary>
        /// True as soon as one listed thread is alive, checked under the list lock.
        /// </summary>
        public bool IsRunning
        {
            get
            { 
                lock( ( (ICollection)_thrLst ).SyncRoot )
                {
                    for( int i = 0; i < _thrLst.Count; i++ )
                    {
                        if( ThreadCheck( _thrLst[ i ] ) )
                        { return true; }
                    }
                    return false;
                }
            }
        }
        public string ErrorMessage
        {
            get { return _errMsg; }
        }
        #endregion
    }
}
