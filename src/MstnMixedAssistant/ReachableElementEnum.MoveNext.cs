using System;
using Bentley.DgnPlatformNET.Elements;
using Bentley.DgnPlatformNET;

namespace MstnMixedAssistant
{
    public partial class ReachableElementEnum
    {
        ~ReachableElementEnum()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Gets the element that the last MoveNext took.
        /// </summary>
        public Element Current { get { return m_current; } }

        ///<inheritdoc />
        public virtual unsafe bool MoveNext()
        {
            // Iteration has not begun; Reset creates the first iterator.
            if (null == m_iter)
                this.Reset();
            if (Module1.ReachableIteratorIsEnd(m_iter))
            {
                GC.KeepAlive(this);
                return false;
            }
            // The element is taken before the iterator advances, so a fresh iterator from Reset
            // stands before the first element.
            Bentley.DgnPlatform.EditElementHandle eeh;
            Module1.ConstructEditElementHandle(&eeh, Module1.ReachableIteratorGetCurrent(m_iter));
            m_current = (Element)ElementOperation.ElementToManaged.Invoke(null, new object[] { System.Reflection.Pointer.Box(&eeh, typeof(Bentley.DgnPlatform.EditElementHandle*)) });
            Module1.ReachableIteratorIncrement(m_iter);
            GC.KeepAlive(this);
            return true;
        }

        Element m_current = null;
    }
}
