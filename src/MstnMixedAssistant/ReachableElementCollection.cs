using System.Collections;
using System.Collections.Generic;
using Bentley.DgnPlatformNET.Elements;
using Bentley.DgnPlatformNET;

namespace MstnMixedAssistant
{
    /// <summary>
    /// This class is a collection of elements. It allows enumeration of all elements in a model.
    /// </summary>
    public class ReachableElementCollection : System.Collections.IEnumerable
    {
        /// <summary>
        /// Stores only the model reference; each enumeration creates a new native collection.
        /// </summary>
        Bentley.DgnPlatformNET.DgnModelRef m_dgnModelRef;

        /// <summary>
        /// Constructs an instance of this class over a model.
        /// </summary>
        /// <param name="dgnModelRef"></param>
        public ReachableElementCollection(Bentley.DgnPlatformNET.DgnModelRef dgnModelRef)
        {
            m_dgnModelRef = dgnModelRef;
        }

        ///<inheritdoc />
        public virtual IEnumerator EnumerableGetEnumerator()
        {
            // Returns a new enumerator each time, which the caller is responsible for disposing,
            // because it owns native memory.
            return new ReachableElementEnum(m_dgnModelRef);
        }

        #region IEnumerable Members

        /// <summary>
        /// Non-generic callers get the overridable EnumerableGetEnumerator.
        /// </summary>
        IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.EnumerableGetEnumerator();
        }

        #endregion

        /// <summary>
        /// Gets an enumerator over the elements in this collection
        /// </summary>
        /// <returns></returns>
        public ReachableElementEnum GetEnumerator()
        {
            // Returns the concrete type so that foreach binds here and disposes the enumerator
            // when the loop finishes.
            return new ReachableElementEnum(m_dgnModelRef);
        }
    }
}
