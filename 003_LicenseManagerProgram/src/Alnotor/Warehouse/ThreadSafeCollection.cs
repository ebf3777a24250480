/*
 * Wraps List<T> so that its common read and write members take one ReaderWriterLock, waiting at
 * most Lock.Timeout and reporting a timeout through Log.LockTimeout before rethrowing it. Adds and
 * inserts run OnValidate and then OnInsert under the writer lock before storing; by default these
 * reject null and duplicates, and derived collections override them to add their own rules. Remove
 * and Clear call their completion hooks only after the writer lock has been released. Enumeration
 * takes a reader lock and hands it to a SafeEnumerator instead of releasing it. The IList members
 * cast and forward to the typed ones, so both paths share the same checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Alnotor.Warehouse
{
    /// <summary>
    /// Thread safe collection
    /// </summary>
    public class ThreadSafeCollection<T> : List<T>, IList
    {
        /// <summary>
        /// Синхронизатор к этой коллекции.
        /// </summary>
        public ReaderWriterLock Locker {get {return _rwLock;}}
        /// <summary>
        /// This single lock guards every locked member; Locker exposes it so that outside code can
        /// hold it across several calls.
        /// </summary>
        readonly ReaderWriterLock _rwLock = new ReaderWriterLock();

        /// <summary>
        /// Создает коллекцию.
        /// </summary>
        public ThreadSafeCollection()
        {
        }

        /// <summary>
        /// ctor
        /// </summary>
        public ThreadSafeCollection(ICollection<T> collection)
        {
            AddRange(collection);
        }

        #region Safe enumerator IEnumerable overload
        /// <summary>
        /// overload
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Forwards to the hiding GetEnumerator, so enumeration through IEnumerable also gets
            // the locked enumerator.
            return GetEnumerator();
        }

        /// <summary>
        /// Returns safe enumerator.
        /// </summary>
        new public IEnumerator GetEnumerator()
        {
            try
            {
                // The reader lock is not released in this method; it passes to SafeEnumerator
                // together with the list's own enumerator.
                _rwLock.AcquireReaderLock(Lock.Timeout); 
                return new SafeEnumerator(base.GetEnumerator(), _rwLock);
            }
            catch (ApplicationException e)
            {
                // ReaderWriterLock reports a timeout as ApplicationException; it is logged with
                // the type and member name, then rethrown unchanged.
                Log.LockTimeout(GetType() + ".GetEnumerator: AcquireReaderLock timeout", e);
                throw;
            }
        }
        #endregion

        #region Implementation of IList
        int IList.Add(object obj)
        {
            // The cast throws InvalidCastException when obj is not a T.
            Add((T) obj);
            // The list holds no duplicates, so this is the element just added, wherever other
            // threads' writes have moved it since.
            return IndexOf((T) obj);
        }

        public new void Add(T obj)
        {
            int index;
            // lockTaken stays false when the acquire times out, so finally releases only a lock
            // that was actually granted; every locked member uses this pattern.
            bool lockTaken = false;
            try
            {
                _rwLock.AcquireWriterLock(Lock.Timeout);
                lockTaken = true;
                // Validation and the insert hook run under the writer lock, so no other thread can
                // add the same element between the duplicate check and base.Add. Their
                // ArgumentException is not an ApplicationException, so it is not logged, the list
                // is left unchanged, and the lock is still released.
                OnValidate(obj);
                index = IndexOf(obj);
                OnInsert(index, obj);
                base.Add(obj);
            }
            catch (ApplicationException e)
            {
                Log.LockTimeout(GetType() + ".Add: AcquireWriterLock timeout", e);
                throw;
            }
            finally
            {
                // Ensure that the lock is released.
                if (lockTaken)
                    _rwLock.ReleaseWriterLock();
            }
        }

        void IList.Insert(int index, object obj)
        {
            Insert(index, (T) obj);
        }

        public new void Insert(int index, T obj)
        {
            bool lockTaken = false;
            try
            {
                _rwLock.AcquireWriterLock(Lock.Timeout);
                lockTaken = true;
                OnValidate(obj);
                // The caller's index reaches OnInsert first; base.Insert then throws
                // ArgumentOutOfRangeException if it lies outside 0 to Count.
                OnInsert(index, obj);
                base.Insert(index, obj);
            }
            catch (ApplicationException e)
            {
                Log.LockTimeout(GetType() + ".Insert: AcquireWriterLock timeout", e);
                throw;
            }
            finally
            {
                // Ensure that the lock is released.
                if (lockTaken)
                    _rwLock.ReleaseWriterLock();
            }
        }

        public new int IndexOf(T obj)
        {
            int index;
            bool lockTaken = false;
            try
            {
                _rwLock.AcquireReaderLock(Lock.Timeout);
                lockTaken = true;
                index = base.IndexOf(obj);
            }
            catch (ApplicationException e)
            {
                Log.LockTimeout(GetType() + ".IndexOf: AcquireReaderLock timeout", e);
                throw;
            }
            finally
            {
                // Ensure that the lock is released.
                if (lockTaken)
                    _rwLock.ReleaseReaderLock();
            }
            return index;
        }

        public new bool Contains(T obj)
        {
            bool result;
            bool lockTaken = false;
            try
            {
                _rwLock.AcquireReaderLock(Lock.Timeout);
                lockTaken = true;
                result = base.Contains(obj);
            }
            catch (ApplicationException e)
            {
                Log.LockTimeout(GetType() + ".Contains: AcquireReaderLock timeout", e);
                throw;
            }
            finally
            {
                // Ensure that the lock is released.
                if (lockTaken)
                    _rwLock.ReleaseReaderLock();
            }
            return result;

        }

        public new bool Remove(T obj)
        {
            int index;
            bool removed = false;
            bool lockTaken = false;
            try
            {
                _rwLock.AcquireWriterLock(Lock.Timeout);
                lockTaken = true;
                // base.IndexOf is used because the writer lock is already held. A missing element
                // leaves removed false, so no hook runs and false is returned.
                index = base.IndexOf(obj);
                if (index >= 0)
                {
                    OnRemove(index, obj);
                    removed = base.Remove(obj);
                }
            }
            catch (ApplicationException e)
            {
                Log.LockTimeout(GetType() + ".Remove: AcquireWriterLock timeout", e);
                throw;
            }
            finally
            {
                // Ensure that the lock is released.
                if (lockTaken)
                    _rwLock.ReleaseWriterLock();
            }

            // OnRemoveComplete runs outside the lock, so other threads may already have changed
            // the list by the time it runs.
            if (removed)
                OnRemoveComplete(index, obj);
            return removed;
        }

        void IList.Remove(object obj)
        {
            Remove((T) obj);
        }

        public new void Clear()
        {
            bool lockTaken = false;
            try
            {
                _rwLock.AcquireWriterLock(Lock.Timeout);
                lockTaken = true;
                base.Clear();
            }
            catch (ApplicationException e)
            {
                Log.LockTimeout(GetType() + ".Clear: AcquireWriterLock timeout", e);
                throw;
            }
            finally
            {
                // Ensure that the lock is released.
                if (lockTaken)
                    _rwLock.ReleaseWriterLock();
            }

            // Reached only when the clear succeeded, since a timeout rethrows before this point;
            // the hook runs outside the lock.
            OnClearComplete();
        }

        void IList.Clear()
        {
            Clear();
        }

        new public T this[int index]
        {
            get
            {
                T result;
                bool lockTaken = false;
                try
                {
                    _rwLock.AcquireReaderLock(Lock.Timeout); 
                    lockTaken = true;
                    // base[index] throws ArgumentOutOfRangeException for an index below 0 or at or
                    // above Count; finally still releases the reader lock.
                    result = base[index];
                }
                catch (ApplicationException e)
                {
                    Log.LockTimeout(GetType() + "[index]: AcquireReaderLock timeout", e);
                    throw;
                }
                finally
                {
                    // Ensure that the lock is released.
                    if (lockTaken)
                      _rwLock.ReleaseReaderLock();
                }
                return result;
            }
        }
        #endregion Implementation of IList

        /// <summary>
        /// Default rule: null is rejected with ArgumentException. An override that does not call
        /// base loses this check.
        /// </summary>
        protected virtual void OnValidate(T obj)
        {
            if (obj == null)
                throw new ArgumentException(GetType() + " cannot contain 'null'.");
        }
        
        /// <summary>
        /// Called with the writer lock held, so the unlocked List&lt;T&gt;.Contains is used;
        /// duplicates are judged by EqualityComparer&lt;T&gt;.Default.
        /// </summary>
        protected virtual void OnInsert(int index, T obj)
        {
            if (base.Contains(obj))
                throw new ArgumentException(GetType() + " cannot contain duplicates.");
        }
        
        /// <summary>
        /// Called under the writer lock with the element's current index before it is removed; an
        /// exception thrown here cancels the removal.
        /// </summary>
        protected virtual void OnRemove(int index, T value)
        {
        }


        protected virtual void OnRemoveComplete(int index, T value)
        {
        }

        protected virtual void OnClearComplete()
        {
        }
    }
}
