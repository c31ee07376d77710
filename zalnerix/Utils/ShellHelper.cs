using System;
using System.Diagnostics;

namespace zalnerix.Utils
{
    public static class ShellHelper
    {
        /// <summary>
        /// Hands a folder, file or link to the program the system opens it with
        /// </summary>
        /// <param name="target"></param>
        public static void Open(string target)
        {
            // Mono does not hand links, folders and documents on; there the desktop's opener does it,
            // with the backslashes of paths such as MainModel.DocumentationPath made slashes
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", "\"" + target.Replace('\\', '/') + "\"");
            }
            else
            {
                Process.Start(target);
            }
        }
    }
}
