using System.Collections.Generic;

namespace Norvovex.IO
{
    /// <summary>
    /// Utility class to make relative file paths.
    /// </summary>
    internal static class FilePathUtils
    {
        public static string GetRelativePath(string fileRelativeTo, string targetPath)
        {
            string relativePath = "";

            List<string> relationPath = new List<string>();
            List<string> destPath = new List<string>();

            int slashLocation;
            int end = fileRelativeTo.Length;
            for (slashLocation = fileRelativeTo.Length - 1; slashLocation > -1; slashLocation--)
            {
                if (fileRelativeTo[slashLocation] == '/' || fileRelativeTo[slashLocation] == '\\')
                {
                    relationPath.Insert(0, fileRelativeTo.Substring(slashLocation + 1, end - slashLocation - 1));
                    end = slashLocation;
                }
            }

            end = targetPath.Length;
            for (slashLocation = targetPath.Length - 1; slashLocation > -1; slashLocation--)
            {
                if (targetPath[slashLocation] == '/' || targetPath[slashLocation] == '\\')
                {
                    destPath.Insert(0, targetPath.Substring(slashLocation + 1, end - slashLocation - 1));
                    end = slashLocation;
                }
            }

            int fromIndex;
            int toIndex;
            for (fromIndex = 0, toIndex = 0; relationPath[fromIndex] == destPath[toIndex]; fromIndex++, toIndex++)
            {
                //do nothing
            }

            for (; fromIndex < relationPath.Count - 1; fromIndex++)
            {
                relativePath += "../";
            }

            for (; toIndex < destPath.Count; toIndex++)
            {
                relativePath += destPath[toIndex];
                if (toIndex != destPath.Count - 1)
                {
                    relativePath += "/";
                }
            }

            return relativePath;
        }

        public static string GetFolderPath(string filePath)
        {
            int slashLocation = filePath.Length - 1;

            for (; slashLocation > -1 && (filePath[slashLocation] != '/' && filePath[slashLocation] != '\\'); slashLocation--)
            {
                //do nothing
            }

            return filePath.Substring(0, slashLocation + 1);
        }
    }
}
