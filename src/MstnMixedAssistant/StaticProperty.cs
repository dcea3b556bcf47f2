/*
 * Resolves non-public members of the platform's managed assembly through reflection: static
 * conversion methods on the Convert type, a static method on SolidKernelEntity and a
 * LineStyleParameters constructor. Each property looks up its member on first read and caches it
 * in a static field. A failed lookup leaves the field null, so the search repeats on the next
 * read.
 */
using System;

using Bentley.DgnPlatformNET;
using System.Reflection;

namespace MstnMixedAssistant
{
    class StaticProperty
    {
        private static MethodInfo[] m_methInfos = null;
        internal static System.Reflection.MethodInfo[] MethInfos
        {
            get
            {
                // Builds a fresh array from the Convert type's static non-public methods on every
                // read; the loops below read it both for the length check and for each index.
                return typeof(Bentley.DgnPlatformNET.Elements.Element).Assembly.GetType("Bentley.DgnPlatformNET.Convert").GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            }
        }

        private static System.Reflection.MethodInfo m_ISolidKernelEntityPtrToManaged = null;
        internal static System.Reflection.MethodInfo ISolidKernelEntityPtrToManaged
        {
            get
            {
                if (null == m_ISolidKernelEntityPtrToManaged)
                {
                    for (int i = 0; i < MethInfos.Length; i++)
                    {
                        // Matches by name alone and keeps the first hit, so if several methods
                        // share the name, the one chosen depends on the order in which reflection
                        // returns them.
                        if (MethInfos[i].Name == "ISolidKernelEntityPtrToManaged")
                        {
                            m_ISolidKernelEntityPtrToManaged = MethInfos[i];
                            break;
                        }
                    }
                }
                return m_ISolidKernelEntityPtrToManaged;
            }
        }

        private static System.Reflection.MethodInfo m_DimensionStylePtrToManaged = null;
        internal static System.Reflection.MethodInfo DimensionStylePtrToManaged
        {
            get
            {
                if (null == m_DimensionStylePtrToManaged)
                {
                    for (int i = 0; i < MethInfos.Length; i++)
                    {
                        // Uses the same first-match-by-name search as
                        // ISolidKernelEntityPtrToManaged.
                        if (MethInfos[i].Name == "DimensionStylePtrToManaged")
                        {
                            m_DimensionStylePtrToManaged = MethInfos[i];
                            break;
                        }
                    }
                }
                return m_DimensionStylePtrToManaged;
            }
        }

        private static System.Reflection.ConstructorInfo m_LineStyleParametersCtor = null;
        internal static System.Reflection.ConstructorInfo LineStyleParametersCtor
        {
            get
            {
                if (null == m_LineStyleParametersCtor)
                {
                    System.Reflection.ConstructorInfo[] ctorInfos = typeof(Bentley.DgnPlatformNET.LineStyleParameters).GetConstructors(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    // Takes the first non-public instance constructor found; if there is none, the
                    // array is empty and the field stays null.
                    if (ctorInfos.Length > 0)
                    {
                        m_LineStyleParametersCtor = ctorInfos[0];
                    }
                }
                return m_LineStyleParametersCtor;
            }
        }

        private static System.Reflection.MethodInfo m_NativeISolidKernelEntityP = null;
        internal static System.Reflection.MethodInfo GetNativeISolidKernelEntityP
        {
            get
            {
                if (null == m_NativeISolidKernelEntityP)
                {
                    // Searches SolidKernelEntity itself rather than Convert, again keeping the
                    // first static non-public method with the name.
                    System.Reflection.MethodInfo[] methInfos = typeof(Bentley.DgnPlatformNET.SolidKernelEntity).GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
                    for (int i = 0; i < methInfos.Length; i++)
                    {
                        if (methInfos[i].Name == "GetNativeISolidKernelEntityP")
                        {
                            m_NativeISolidKernelEntityP = methInfos[i];
                            break;
                        }
                    }
                }
                return m_NativeISolidKernelEntityP;
            }
        }
    }
}
