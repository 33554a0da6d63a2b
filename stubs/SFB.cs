// Stand-in for the native file dialog package (SFB): a text dialog on the console.
using System;

namespace SFB
{
    public static class StandaloneFileBrowser
    {
        public static string[] OpenFolderPanel(string title, string directory, bool multiselect) => Ask(title);

        public static string[] OpenFilePanel(string title, string directory, string extension, bool multiselect) => Ask(title);

        /// <summary>Prints the title and reads the chosen path as one line from standard input; an
        /// empty line or the end of input is Cancel and gives an empty array.</summary>
        static string[] Ask(string title)
        {
            Console.WriteLine(title + ":");
            string line = Console.ReadLine();
            return string.IsNullOrEmpty(line) ? new string[0] : new[] { line };
        }
    }
}
