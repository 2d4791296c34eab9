using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LibPacker
{
    public class Program
    {
        public static IEnumerable<string> GetAllFiles(string path)
        {
            FileEnumerator enumerator = new FileEnumerator();
            enumerator.rootPath = path;
            return enumerator;
        }

        public static void Main(string[] args)
        {
            foreach (string file in GetAllFiles(args.Length > 0 ? args[0] : "."))
            {
                Console.WriteLine(file);
            }
        }
    }

    public class FileEnumerator : IEnumerable<string>, IEnumerator<string>
    {
        private string directoryPath;
        private IEnumerable<string> nestedFiles;
        private IEnumerable<string> nestedFileList;
        private IEnumerator<string> nestedEnumerator;
        private string subDirectory;
        private IEnumerable<string> directoryFiles;
        private IEnumerable<string> directoryFileList;
        private IEnumerator<string> directoryEnumerator;
        private string filePath;
        public string rootPath;
        private int state;
        private string current;

        public FileEnumerator()
        {
            InitializeDefaults();
        }

        public void InitializeDefaults()
        {
            if (string.IsNullOrEmpty(directoryPath)) directoryPath = "";
            if (string.IsNullOrEmpty(subDirectory)) subDirectory = "";
            if (string.IsNullOrEmpty(filePath)) filePath = "";
            if (string.IsNullOrEmpty(rootPath)) rootPath = "";
            if (string.IsNullOrEmpty(current)) current = "";
        }

        public string Current
        {
            get { return current; }
        }

        object IEnumerator.Current
        {
            get { return current; }
        }

        public bool MoveNext()
        {
            if (state == 0)
            {
                directoryPath = rootPath;
                nestedFiles = Directory.EnumerateDirectories(directoryPath).SelectMany<string, string>(Program.GetAllFiles);
                nestedFileList = nestedFiles;
                nestedEnumerator = nestedFileList.GetEnumerator();
            }

            if (state == 0 || state == 1)
            {
                if (nestedEnumerator.MoveNext())
                {
                    subDirectory = nestedEnumerator.Current;
                    current = subDirectory;
                    state = 1;
                    return true;
                }

                directoryFiles = Directory.EnumerateFiles(directoryPath);
                directoryFileList = directoryFiles;
                directoryEnumerator = directoryFileList.GetEnumerator();
            }

            if (directoryEnumerator.MoveNext())
            {
                filePath = directoryEnumerator.Current;
                current = filePath;
                state = 2;
                return true;
            }

            return false;
        }

        public void Reset()
        {
        }

        public IEnumerator<string> GetEnumerator()
        {
            if (state == 0)
            {
                return this;
            }

            FileEnumerator enumerator = new FileEnumerator();
            enumerator.rootPath = rootPath;
            return enumerator;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
        }
    }
}
