// Stand-in for the CAD platform's native library: a plain replacement that lets the library run
// without the platform, keeping its objects in unmanaged memory.

using System;
using System.Runtime.InteropServices;
using Bentley.DgnPlatform;

/// <summary>
/// Holds the address of a native DropGeometry.
/// </summary>
public unsafe struct NativeDropGeometry
{
    public Bentley.DgnPlatform.DropGeometry* m_dropGeometry;
}

/// <summary>
/// Points at the element that the iteration is at; null at the end.
/// </summary>
public unsafe struct NativeReachableIterator
{
    public ElementRef* m_current;
}

/// <summary>
/// The native calls that the library makes.
/// </summary>
public static unsafe class Module1
{
    #region memory
    public static void* @new(ulong size)
    {
        return (void*)Marshal.AllocHGlobal((nint)size);
    }

    public static void delete(void* memory, ulong size)
    {
        Marshal.FreeHGlobal((IntPtr)memory);
    }
    #endregion memory

    #region DropGeometry
    /// <summary>
    /// Builds a native DropGeometry with every setting 0 and stores its address in the holder.
    /// </summary>
    public static NativeDropGeometry* DropGeometryCreate(NativeDropGeometry* holder)
    {
        Bentley.DgnPlatform.DropGeometry* dropGeometry = (Bentley.DgnPlatform.DropGeometry*)@new((ulong)sizeof(Bentley.DgnPlatform.DropGeometry));
        *dropGeometry = default;
        holder->m_dropGeometry = dropGeometry;
        return holder;
    }

    /// <summary>
    /// Releases the native DropGeometry; with bit 1 of the flag, frees the holder too.
    /// </summary>
    public static void DeleteNativeDropGeometry(NativeDropGeometry* holder, uint flags)
    {
        delete(holder->m_dropGeometry, (ulong)sizeof(Bentley.DgnPlatform.DropGeometry));
        if ((flags & 1u) != 0)
            delete(holder, (ulong)sizeof(NativeDropGeometry));
    }

    public static void DropGeometrySetOptions(long native, Bentley.DgnPlatform.DropGeometry.Options options)
    {
        ((Bentley.DgnPlatform.DropGeometry*)native)->m_options = options;
    }

    public static Bentley.DgnPlatform.DropGeometry.Options DropGeometryGetOptions(long native)
    {
        return ((Bentley.DgnPlatform.DropGeometry*)native)->m_options;
    }

    public static void DropGeometrySetDimensionOptions(long native, Bentley.DgnPlatform.DropGeometry.Dimensions option)
    {
        ((Bentley.DgnPlatform.DropGeometry*)native)->m_dimensions = option;
    }

    public static Bentley.DgnPlatform.DropGeometry.Dimensions DropGeometryGetDimensionOptions(long native)
    {
        return ((Bentley.DgnPlatform.DropGeometry*)native)->m_dimensions;
    }

    public static void DropGeometrySetSharedCellOptions(long native, Bentley.DgnPlatform.DropGeometry.SharedCells option)
    {
        ((Bentley.DgnPlatform.DropGeometry*)native)->m_sharedCells = option;
    }

    public static Bentley.DgnPlatform.DropGeometry.SharedCells DropGeometryGetSharedCellOptions(long native)
    {
        return ((Bentley.DgnPlatform.DropGeometry*)native)->m_sharedCells;
    }

    public static void DropGeometrySetSolidsOptions(long native, Bentley.DgnPlatform.DropGeometry.Solids option)
    {
        ((Bentley.DgnPlatform.DropGeometry*)native)->m_solids = option;
    }

    public static Bentley.DgnPlatform.DropGeometry.Solids DropGeometryGetSolidsOptions(long native)
    {
        return ((Bentley.DgnPlatform.DropGeometry*)native)->m_solids;
    }
    #endregion DropGeometry

    #region ReachableElementCollection
    /// <summary>
    /// Constructs the collection in the memory given and returns it.
    /// </summary>
    public static Bentley.DgnPlatform.ReachableElementCollection* ConstructReachableElementCollection(Bentley.DgnPlatform.DgnModelRef* modelRef, Bentley.DgnPlatform.ReachableElementCollection* memory, long options)
    {
        memory->m_modelRef = modelRef;
        return memory;
    }

    /// <summary>
    /// Destroys the collection; its memory stays for the caller to free.
    /// </summary>
    public static void DestroyReachableElementCollection(Bentley.DgnPlatform.ReachableElementCollection* collection)
    {
        collection->m_modelRef = null;
    }

    /// <summary>
    /// Constructs, in the memory given, an iterator at the model's first element.
    /// </summary>
    public static NativeReachableIterator* ReachableElementCollectionBegin(Bentley.DgnPlatform.ReachableElementCollection* collection, NativeReachableIterator* memory)
    {
        memory->m_current = collection->m_modelRef->m_first;
        return memory;
    }

    /// <summary>
    /// Destroys the iterator; with bit 1 of the flag, frees its memory too.
    /// </summary>
    public static void DeleteReachableIterator(NativeReachableIterator* iterator, uint flags)
    {
        iterator->m_current = null;
        if ((flags & 1u) != 0)
            delete(iterator, (ulong)sizeof(NativeReachableIterator));
    }

    public static bool ReachableIteratorIsEnd(NativeReachableIterator* iterator)
    {
        return null == iterator->m_current;
    }

    public static ElementRef* ReachableIteratorGetCurrent(NativeReachableIterator* iterator)
    {
        return iterator->m_current;
    }

    public static void ReachableIteratorIncrement(NativeReachableIterator* iterator)
    {
        iterator->m_current = iterator->m_current->m_next;
    }

    /// <summary>
    /// Constructs, in the memory given, a handle on the element.
    /// </summary>
    public static EditElementHandle* ConstructEditElementHandle(EditElementHandle* memory, ElementRef* elementRef)
    {
        memory->m_elementRef = elementRef;
        return memory;
    }
    #endregion ReachableElementCollection
}
