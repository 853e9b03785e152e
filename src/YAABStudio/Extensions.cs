using Microsoft.Win32;

namespace YAABStudio
{
    /// <summary>
    /// File type associations in the registry's classes root.
    /// </summary>
    public static class Extensions
    {
        public static bool IsAssociated(string extension)
        {
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(extension))
            {
                return key != null;
            }
        }

        /// <summary>
        /// Points extension at progId, whose shell open command starts application with the file.
        /// A null icon writes no DefaultIcon.
        /// </summary>
        public static void Associate(string extension, string progId, string description, string icon, string application)
        {
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(extension))
            {
                key.SetValue("", progId);
            }
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(progId))
            {
                key.SetValue("", description);
                if (icon != null)
                {
                    using (RegistryKey iconKey = key.CreateSubKey("DefaultIcon"))
                    {
                        iconKey.SetValue("", icon);
                    }
                }
                using (RegistryKey command = key.CreateSubKey(@"shell\open\command"))
                {
                    command.SetValue("", "\"" + application + "\" \"%1\"");
                }
            }
        }
    }
}
