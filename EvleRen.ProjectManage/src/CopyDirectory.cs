/*
 * The COPY command of a template library's Script.txt: copies a folder with its sub-folders, or a
 * single file, overwriting what is there.
 */
using System.IO;

namespace EvleRen.ProjecBuildTool
{
    public class CopyDirectory
    {
        private string from;
        private string to;

        public CopyDirectory(string from, string to)
        {
            this.from = from;
            this.to = to;
        }

        public void Run()
        {
            // A source folder is copied by its content into to, not as a sub-folder named after
            // it.
            if (Directory.Exists(from))
            {
                Copy(new DirectoryInfo(from), to);
                return;
            }
            // Otherwise from is a file: copied into an existing folder it keeps its name, else to
            // is the new file's path, and its parent folders are created first. An existing file
            // is overwritten.
            string target = Directory.Exists(to) ? Path.Combine(to, Path.GetFileName(from)) : to;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(target)));
            File.Copy(from, target, true);
        }

        private static void Copy(DirectoryInfo dir, string target)
        {
            // Each level of the recursion creates its folder, copies its files with overwrite,
            // then descends into its sub-folders.
            Directory.CreateDirectory(target);
            foreach (FileInfo file in dir.GetFiles())
                file.CopyTo(Path.Combine(target, file.Name), true);
            foreach (DirectoryInfo sub in dir.GetDirectories())
                Copy(sub, Path.Combine(target, sub.Name));
        }
    }
}
