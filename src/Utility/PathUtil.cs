using System;
using System.Text;
using System.IO;

namespace Utility
{
    public class PathUtil
    {
        /// <summary>
        /// Function returns relative path of a file from another path
        /// </summary>
        /// <param name="absolutePath">Absolute path</param> //foo/bar/baz/file
        /// <param name="relativeTo">Relative Path</param>   //      bar/test/
        /// <returns>Relative path from a relative to b</returns>
        public static string RelativePath(string absolutePath, string relativeTo)
        {
            // Splits on backslash only, and the segment comparison below is case-sensitive, so
            // "C:\A" and "c:\a" share no root.
            string[] absoluteParts = absolutePath.Split('\\');
            string[] relativeParts = relativeTo.Split('\\');
            int len = absoluteParts.Length < relativeParts.Length ? absoluteParts.Length : relativeParts.Length;
            int lastCommonRoot = -1;

            //Check if paths are identical
            if (absolutePath == relativeTo)
                return ".";

            // find common root
            for (int x = 0 ; x < len; x++) {
                if (absoluteParts[x] == relativeParts[x])
                    lastCommonRoot = x;
                else
                    break;
            }

            //If no common root found, the paths cannot be related
            if (lastCommonRoot == -1) {
                // Paths whose first segments differ, such as two different drive letters, have no
                // common root.
                throw new ArgumentException("Paths do not have a common base");
            }

            // create relative path
            StringBuilder relativePath = new StringBuilder();
            // Each non-empty remaining segment of relativeTo adds one "..\", so a trailing
            // backslash adds nothing. Example: "C:\foo\bar\file" from "C:\foo\baz\" gives
            // "..\bar\file".
            for (int x = lastCommonRoot + 1; x < relativeParts.Length; x++)
                if (relativeParts[x].Length > 0) relativePath.Append(@"..\");
            for (int x = lastCommonRoot + 1; x < absoluteParts.Length - 1; x++) // Add on remaining file path
                relativePath.Append(absoluteParts[x] + @"\");
            relativePath.Append(absoluteParts[absoluteParts.Length - 1]);

            return relativePath.ToString();
        }

        public static string AbsolutePath(string relative, string workDir)
        {
            //Backup the current enviroment
            string backup = Environment.CurrentDirectory;
            //Change to work directory of parent file
            Environment.CurrentDirectory = workDir;

            // The current directory is process-wide, so GetFullPath resolves relative against
            // workDir here.
            string newAbs;
            try
            {
                newAbs = System.IO.Path.GetFullPath(relative);
            }
            finally
            {
                //Revert Back
                Environment.CurrentDirectory = backup;
            }

            return newAbs;
        }
    }
}
