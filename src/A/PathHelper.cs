using System;

namespace A
{
    public static class PathHelper
    {
        /// <summary>Joins two path parts with a backslash.</summary>
        public static string A(string a, string b) => a + "\\" + b;

        /// <summary>The folder name that follows root in path ('/' and '\' alike, case ignored); "" when root is not in path.</summary>
        public static string a(string path, string root)
        {
            string[] parts = Split(path);
            string[] rootParts = Split(root);
            for (int i = 0; i + rootParts.Length < parts.Length; i++)
            {
                int k = 0;
                while (k < rootParts.Length && string.Equals(parts[i + k], rootParts[k], StringComparison.OrdinalIgnoreCase))
                {
                    k++;
                }
                if (k == rootParts.Length)
                {
                    return parts[i + k];
                }
            }
            return "";
        }

        private static string[] Split(string path) => (path ?? "").Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
    }
}
