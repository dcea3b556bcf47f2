/*
 * Looks up the non-public instance method GetDgnAttachmentP on DgnAttachment through reflection on
 * first read and caches it.
 */
using Bentley.DgnPlatformNET;
using System.Reflection;

namespace MstnMixedAssistant
{
    public class AssistantFunctions
    {
        private AssistantFunctions()
        { }

        private static System.Reflection.MethodInfo m_DgnAttachmentToNative = null;
        private static System.Reflection.MethodInfo DgnAttachmentToNative
        {
            get
            {
                // If GetMethod returns null, the field stays null and the search runs again on the
                // next read.
                if (null == m_DgnAttachmentToNative)
                {
                    m_DgnAttachmentToNative = typeof(Bentley.DgnPlatformNET.DgnAttachment).GetMethod("GetDgnAttachmentP", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                }
                return m_DgnAttachmentToNative;
            }
        }
    }
}
