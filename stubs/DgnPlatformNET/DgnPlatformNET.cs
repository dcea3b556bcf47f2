// Stand-in for the CAD platform's managed API: a plain replacement that lets the library run
// without the platform, keeping each model's elements in unmanaged memory.

using System;
using Bentley.DgnPlatformNET.Elements;

namespace Bentley.DgnPlatformNET
{
    /// <summary>
    /// A model and its elements.
    /// </summary>
    public unsafe class DgnModelRef
    {
        public DgnModelRef()
        {
            m_native = (Bentley.DgnPlatform.DgnModelRef*)Module1.@new((ulong)sizeof(Bentley.DgnPlatform.DgnModelRef));
            *m_native = default;
        }

        /// <summary>
        /// Returns the native model.
        /// </summary>
        public IntPtr GetNative()
        {
            return (IntPtr)m_native;
        }

        /// <summary>
        /// Adds an element at the end of the model.
        /// </summary>
        public void AddElement(long elementId)
        {
            Bentley.DgnPlatform.ElementRef* elementRef = (Bentley.DgnPlatform.ElementRef*)Module1.@new((ulong)sizeof(Bentley.DgnPlatform.ElementRef));
            elementRef->m_elementId = elementId;
            elementRef->m_next = null;
            if (null == m_native->m_last)
                m_native->m_first = elementRef;
            else
                m_native->m_last->m_next = elementRef;
            m_native->m_last = elementRef;
        }

        private Bentley.DgnPlatform.DgnModelRef* m_native;
    }

    /// <summary>
    /// Converts native objects to managed ones.
    /// </summary>
    internal static class Convert
    {
        private static unsafe Element ElementToManaged(Bentley.DgnPlatform.EditElementHandle* eeh)
        {
            return new Element(eeh->m_elementRef->m_elementId);
        }
    }

    public class DgnAttachment
    {
    }

    public class LineStyleParameters
    {
    }

    public class SolidKernelEntity
    {
    }
}

namespace Bentley.DgnPlatformNET.Elements
{
    /// <summary>
    /// An element of a model.
    /// </summary>
    public class Element
    {
        internal Element(long elementId)
        {
            ElementId = elementId;
        }

        public long ElementId { get; }
    }
}
