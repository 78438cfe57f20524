/*
 * Defines an assembly-level attribute that carries one version string, set at construction and
 * read-only afterwards.
 */
using System;
using System.Reflection;

namespace AssemblyInfo
{
    /// <summary>
    /// AllowMultiple = false lets an assembly declare this attribute at most once.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    internal class VersionAttribute : Attribute
    {
        private string m_productVersion;

        public VersionAttribute(string version)
        {
            // Rejecting null here means Version never returns null.
            if (version == null)
                throw new ArgumentNullException("version");

            Version = version;
        }

        public string Version
        {
            get
            {
                return m_productVersion;
            }
            private set
            {
                m_productVersion = value;
            }
        }
    }
}
