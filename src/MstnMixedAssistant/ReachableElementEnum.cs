/*
 * Enumerates the elements reachable from a model through a native collection and a native
 * iterator. The constructor allocates 48 bytes and builds the native collection in them from the
 * model's native pointer. No iterator exists until Reset creates one at the collection's
 * beginning. Disposal destroys the collection, frees its 48 bytes and deletes the iterator, either
 * from Dispose or from the finalizer path through Dispose(bool).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using Bentley.DgnPlatformNET.Elements;
using Bentley.DgnPlatformNET;

namespace MstnMixedAssistant
{
    /// <summary>
    /// Provides a way to iterate over each element in a model.
    /// </summary>
    public partial class ReachableElementEnum : IEnumerator, IDisposable
    {
        #region ctor
        private ReachableElementEnum()
        { }

        /// <summary>
        /// Constructs a new enumerator over all elements that are reachable from a model.
        /// </summary>
        /// <param name="dgnModelRef"></param>
        public unsafe ReachableElementEnum(DgnModelRef dgnModelRef)
        {
            // Holding the managed model reference keeps it reachable for as long as this
            // enumerator lives.
            m_dgnModelRef = dgnModelRef;
            Bentley.DgnPlatform.ReachableElementCollection* memory = (Bentley.DgnPlatform.ReachableElementCollection*)Module1.@new(48ul);
            Bentley.DgnPlatform.ReachableElementCollection* collection;
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    // Constructs the collection in the preallocated memory; the size there must
                    // match the 48 used when it is freed.
                    collection = Module1.ConstructReachableElementCollection((Bentley.DgnPlatform.DgnModelRef*)dgnModelRef.GetNative().ToPointer(), memory, 0L);
                }
                else
                {
                    collection = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete(memory, 48ul);
            }
            m_ReachableElementCollection = collection;
            // Stays null until Reset creates an iterator.
            m_iter = null;
            GC.KeepAlive(this);
        }
        #endregion
        /// <summary>
        /// Performs the same cleanup as DisposeNow but leaves both fields set.
        /// </summary>
        unsafe void DisposeLater()
        {
            if (null != m_ReachableElementCollection)
            {
                Module1.DestroyReachableElementCollection(m_ReachableElementCollection);
                Module1.delete(m_ReachableElementCollection, 48ul);
            }
            if (null != m_iter)
            {
                Module1.DeleteReachableIterator(m_iter, 1u);
            }
            GC.KeepAlive(this);
        }

        unsafe void DisposeNow()
        {
            if (null != m_ReachableElementCollection)
            {
                // Runs the native destructor first and then frees the 48 bytes, reversing the
                // constructor, which built the collection in separately allocated memory.
                Module1.DestroyReachableElementCollection(m_ReachableElementCollection);
                Module1.delete(m_ReachableElementCollection, 48ul);
            }
            if (null != m_iter)
            {
                Module1.DeleteReachableIterator(m_iter, 1u);
            }
            m_ReachableElementCollection = null;
            m_iter = null;
            GC.KeepAlive(this);
        }

        ///<inheritdoc />
        public virtual unsafe void Reset()
        {
            if (null != this.m_iter)
            {
                // Deletes the iterator left by an earlier Reset, so repeated calls to Reset do not
                // pile up iterators.
                Module1.DeleteReachableIterator(this.m_iter, 1u);
            }
            NativeReachableIterator* memory = (NativeReachableIterator*)Module1.@new(8ul);
            NativeReachableIterator* begin;
            bool constructed = false;
            try
            {
                if (memory != null)
                    begin = Module1.ReachableElementCollectionBegin(this.m_ReachableElementCollection, memory);
                else
                    begin = null;
                // Set only once the begin call returns; if it throws, the finally block frees the
                // new eight bytes.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete(memory, 8ul);
            }
            this.m_iter = begin;
            GC.KeepAlive(this);
        }

        #region IEnumerator Members

        /// <summary>
        /// Forwards to the class's own Current property.
        /// </summary>
        object IEnumerator.Current { get { return this.Current; } }

        #endregion

        #region Dispose
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // true from Dispose() and false from the finalizer path; only the true path clears the
            // pointers.
            if (disposing)
                this.DisposeNow();
            else
                this.DisposeLater();
        }

        /// <summary>
        /// Disposal sets the pointers to null, so disposing a second time frees nothing.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion Dispose

        Bentley.DgnPlatformNET.DgnModelRef m_dgnModelRef = null;
        /// <summary>
        /// Owned pointer to the 48-byte native collection; null after DisposeNow or if allocation
        /// failed.
        /// </summary>
        unsafe Bentley.DgnPlatform.ReachableElementCollection* m_ReachableElementCollection = null;
        /// <summary>
        /// Owned pointer to the current native iterator, replaced on each Reset.
        /// </summary>
        unsafe NativeReachableIterator* m_iter = null;
    }

}
