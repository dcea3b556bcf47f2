/*
 * Finds the non-public static ElementToManaged overload on the Convert type through reflection and
 * caches it in a static field.
 */
using System;
using Bentley.DgnPlatformNET;
using System.Reflection;
using Bentley.DgnPlatformNET.Elements;

namespace MstnMixedAssistant
{
    public class ElementOperation
    {
        private ElementOperation()
        {}

        private static MethodInfo m_ElementToManaged = null;
        internal static MethodInfo ElementToManaged
        {
            get
            {
                if (null == m_ElementToManaged)
                {
                    System.Reflection.MethodInfo[] methodInfos = typeof(Element).Assembly.GetType("Bentley.DgnPlatformNET.Convert").GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
                    for (int i = 0; i < methodInfos.Length; i++)
                    {
                        // Several methods share this name, so the first parameter's type name
                        // picks the overload that takes an EditElementHandle pointer; Type.Name of
                        // a pointer type ends in '*'.
                        if (methodInfos[i].Name == "ElementToManaged" && methodInfos[i].GetParameters()[0].ParameterType.Name == "EditElementHandle*")
                        {
                            m_ElementToManaged = methodInfos[i];
                            break;
                        }
                    }
                }
                // Null when no method matched, in which case the scan repeats on the next read.
                return m_ElementToManaged;
            }
        }
    }
}
