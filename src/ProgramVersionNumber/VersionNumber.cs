/*
 * Reads the version number of the running assembly and returns it as a Version; an empty string
 * form raises ExecutingAssemblyNoVersionException.
 */
using System;
using System.Reflection;
using ElveRel.Exceptions;

namespace ElveRel.ProgramVersionNumber
{
    /// <summary>
    /// Получение версии программы
    /// </summary>
    public class VersionNumber
    {
        public static Version GetVersion()
        {
            String assemblyVersion =
                Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // An empty string stops here, before the Version constructor parses it.
            if (String.IsNullOrEmpty(assemblyVersion))
            {
                throw new ExecutingAssemblyNoVersionException();
            }

            return new Version(assemblyVersion);
        }
    }
}
