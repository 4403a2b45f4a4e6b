using System.Reflection;

namespace Yahoo
{
    public static class AssemblyExtensions
    {
        /// <summary>
        /// The assembly's informational version text, or null when it has none.
        /// </summary>
        public static string GetInformationalVersion(this Assembly assembly)
        {
            var attribute = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>();
            return attribute == null ? null : attribute.InformationalVersion;
        }
    }
}
