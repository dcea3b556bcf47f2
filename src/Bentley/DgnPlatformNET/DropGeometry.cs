/*
 * Wraps a native drop-options object in a managed, disposable class. The constructor allocates
 * eight bytes of native memory, builds the object in it and keeps the pointer in m_native. Each
 * Set and Get method reads the object's leading eight bytes as a long, passes that value to a
 * native call, and casts the enum between the managed and native types by number. Dispose and the
 * finalizer both go through Dispose(bool), which calls DisposeNow or DisposeLater to delete the
 * native object, so the option methods belong between construction and disposal.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Bentley.DgnPlatformNET
{
    /// <summary>
    /// Class that corresponds to the DropGeometry methods.
    /// </summary>
    public sealed class DropGeometry : IDisposable
    {
        #region ctor
        /// <summary>
        /// Creates the native drop options, with every setting cleared.
        /// </summary>
        public unsafe DropGeometry()
        {
            // Raw native allocation whose size must match the 8 passed to delete in the cleanup
            // below.
            NativeDropGeometry* memory = (NativeDropGeometry*)Module1.@new(8ul);
            NativeDropGeometry* native;
            bool constructed = false;
            try
            {
                // If the allocation returned null, no object is constructed and m_native ends up
                // null; no exception is raised.
                if (memory != null)
                    native = Module1.DropGeometryCreate(memory);
                else
                    native = null;
                // Set only after the native constructor returns, so the finally block can tell a
                // completed construction from a throw.
                constructed = true;
            }
            finally
            {
                // Frees the 8 bytes only if DropGeometryCreate threw.
                if (!constructed)
                    Module1.delete(memory, 8ul);
            }
            m_native = native;
            // Keeps this instance reachable until m_native is assigned, so the finalizer cannot
            // run and delete anything while the native call is still in progress.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs only if Dispose was not called, because Dispose suppresses finalization; it takes
        /// the DisposeLater path.
        /// </summary>
        ~DropGeometry()
        {
            this.Dispose(false);
        }
        #endregion ctor

        /// <summary>
        /// Gives other code in this assembly the raw pointer. It is null after Dispose or if
        /// allocation failed, and callers must not delete it, because this class owns it.
        /// </summary>
        internal unsafe NativeDropGeometry* GetNative()
        {
            return m_native;
        }

        /// <summary>
        /// Runs on explicit Dispose; the native object is deleted only when the pointer is
        /// non-null, and the pointer is then cleared.
        /// </summary>
        private unsafe void DisposeNow()
        {
            if (m_native != null)
                Module1.DeleteNativeDropGeometry(m_native, 1u);
            m_native = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Finalizer path that deletes the native object as DisposeNow does but does not clear
        /// m_native.
        /// </summary>
        private unsafe void DisposeLater()
        {
            if (m_native != null)
                Module1.DeleteNativeDropGeometry(m_native, 1u);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Each nonzero value is a separate bit, so a combination such as Text | Dimensions (1 | 2
        /// = 3) is a distinct value that SetOptions passes to the native enum unchanged by number.
        /// </summary>
        public enum Options
        {
        OPTION_None                   =  0,
        OPTION_Text                   =  1,
        OPTION_Dimensions             =  2,
        OPTION_Mlines                 =  4,
        OPTION_Complex                =  8,
        OPTION_LinearSegments         =  16,
        OPTION_SharedCells            =  32,
        OPTION_Solids                 =  64,
        OPTION_AppData                =  128,
        }

        /// <summary>
        /// This enum and the ones below are cast numerically to the native enums of the same names,
        /// so their values must stay equal to the native ones.
        /// </summary>
        public enum Dimensions
        {
        DIMENSION_Geometry            =  0,
        DIMENSION_Segments            =  1,
        }

        public enum SharedCells
        {
        SHAREDCELL_Geometry           =  0,
        SHAREDCELL_NormalCell         =  1,
        SHAREDCELL_NormalCellOneLevel =  2,
        }

        public enum Solids
        {
        SOLID_Surfaces                =  0,
        SOLID_Wireframe               =  1,
        }

        #region public void SetOptions(DropGeometry.Options options)
        /// <summary>
        /// Sets the drop options.
        /// </summary>
        public void SetOptions(DropGeometry.Options options)
        {
            unsafe
            {
                // Reads the first eight bytes of the native object as a long and passes that value
                // to the native setter, not the pointer itself.
                Module1.DropGeometrySetOptions(*(long*)m_native, (Bentley.DgnPlatform.DropGeometry.Options)options);
                GC.KeepAlive(this);
            }
        }
        #endregion public void SetOptions(DropGeometry.Options options)

        #region public DropGeometry.Options GetOptions()
        /// <summary>
        /// Gets the drop options.
        /// </summary>
        public DropGeometry.Options GetOptions()
        {
            unsafe
            {
                // Uses the same leading eight-byte value as SetOptions, and the native result is
                // cast back by number, so a combined flag value such as 5 comes back as 5.
                Bentley.DgnPlatform.DropGeometry.Options result = Module1.DropGeometryGetOptions(*(long*)m_native);
                GC.KeepAlive(this);
                return (DropGeometry.Options)result;
            }
        }
        #endregion public DropGeometry.Options GetOptions()

        #region public void SetDimensionOptions(DropGeometry.Dimensions option)
        /// <summary>
        /// Stores the options for dimension elements.
        /// </summary>
        public void SetDimensionOptions(DropGeometry.Dimensions option)
        {
            unsafe
            {
                // Follows the same leading-value convention as SetOptions.
                Module1.DropGeometrySetDimensionOptions(*(long*)m_native, (Bentley.DgnPlatform.DropGeometry.Dimensions)option);
                GC.KeepAlive(this);
            }
        }
        #endregion public void SetDimensionOptions(DropGeometry.Dimensions option)

        #region public DropGeometry.Dimensions GetDimensionOptions()
        /// <summary>
        /// Gets the options for dimension elements.
        /// </summary>
        public DropGeometry.Dimensions GetDimensionOptions()
        {
            unsafe
            {
                Bentley.DgnPlatform.DropGeometry.Dimensions result = Module1.DropGeometryGetDimensionOptions(*(long*)m_native);
                GC.KeepAlive(this);
                return (DropGeometry.Dimensions)result;
            }
        }
        #endregion public DropGeometry.Dimensions GetDimensionOptions()

        #region public void SetSharedCellOptions(DropGeometry.SharedCells option)
        /// <summary>
        /// Stores the options for shared cell instance elements.
        /// </summary>
        public void SetSharedCellOptions(DropGeometry.SharedCells option)
        {
            unsafe
            {
                Module1.DropGeometrySetSharedCellOptions(*(long*)m_native, (Bentley.DgnPlatform.DropGeometry.SharedCells)option);
                GC.KeepAlive(this);
            }
        }
        #endregion public void SetSharedCellOptions(DropGeometry.SharedCells option)

        #region public DropGeometry.SharedCells GetSharedCellOptions()
        /// <summary>
        /// Gets the options for shared cell instance elements.
        /// </summary>
        public DropGeometry.SharedCells GetSharedCellOptions()
        {
            unsafe
            {
                Bentley.DgnPlatform.DropGeometry.SharedCells result = Module1.DropGeometryGetSharedCellOptions(*(long*)m_native);
                GC.KeepAlive(this);
                return (DropGeometry.SharedCells)result;
            }
        }
        #endregion public DropGeometry.SharedCells GetSharedCellOptions()

        #region public void SetSolidsOptions(DropGeometry.Solids option)
        /// <summary>
        /// Sets the options for solid body elements.
        /// </summary>
        public void SetSolidsOptions(DropGeometry.Solids option)
        {
            unsafe
            {
                Module1.DropGeometrySetSolidsOptions(*(long*)m_native, (Bentley.DgnPlatform.DropGeometry.Solids)option);
                GC.KeepAlive(this);
            }
        }
        #endregion public void SetSolidsOptions(DropGeometry.Solids option)

        #region public DropGeometry.Solids GetSolidsOptions()
        /// <summary>
        /// Gets the options for solid body elements.
        /// </summary>
        public DropGeometry.Solids GetSolidsOptions()
        {
            unsafe
            {
                Bentley.DgnPlatform.DropGeometry.Solids result = Module1.DropGeometryGetSolidsOptions(*(long*)m_native);
                GC.KeepAlive(this);
                return (DropGeometry.Solids)result;
            }
        }
        #endregion public DropGeometry.Solids GetSolidsOptions()

        #region Dispose
        [HandleProcessCorruptedStateExceptions]
        protected unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // disposing is true from Dispose() and false from the finalizer; only the true path
            // clears m_native.
            if (disposing)
                this.DisposeNow();
            else
                this.DisposeLater();
        }

        /// <summary>
        /// DisposeNow sets m_native to null after it is deleted, so calling Dispose twice deletes
        /// nothing the second time.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Stops the finalizer because the native object is already deleted; without this call,
            // DisposeLater would run later, find m_native null and do nothing.
            GC.SuppressFinalize(this);
        }
        #endregion Dispose

        /// <summary>
        /// Owned pointer to the native options, set in the constructor and cleared only by
        /// DisposeNow.
        /// </summary>
        private unsafe NativeDropGeometry* m_native;
    }
}
