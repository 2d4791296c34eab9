using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.IO;
using System;

namespace LibPacker{
		public class FileEnumerator: IEnumerable<string>, IEnumerable, IEnumerator<string>, IDisposable, IEnumerator {

		public string RootPath;
		private string path;
		private IEnumerable<string> nestedFiles;
		private IEnumerable<string> nestedFilesSource;
		private IEnumerator<string> nestedEnumerator;
		private string nestedFile;
		private IEnumerable<string> files;
		private IEnumerable<string> filesSource;
		private IEnumerator<string> filesEnumerator;
		private string file;
		private int state;
		private string current;
			
		public void InitializeDefaults(){
			
			if (string.IsNullOrEmpty(path)) {
				path = "";
			}
			if (string.IsNullOrEmpty(nestedFile)) {
				nestedFile = "";
			}
			if (string.IsNullOrEmpty(file)) {
				file = "";
			}
			if (string.IsNullOrEmpty(RootPath)) {
				RootPath = "";
			}
			if (string.IsNullOrEmpty(current)) {
				current = "";
			}
		}
		public FileEnumerator() {
			this.InitializeDefaults();
		}
		
		public void Reset() {
			
		}
		public bool MoveNext() {
			if (this.state == 0) {
				this.path = this.RootPath;
				this.nestedFiles = Enumerable.SelectMany<string, string>(Directory.EnumerateDirectories(this.RootPath), new Func<string, IEnumerable<string>>(Program.GetAllFiles));
				this.nestedFilesSource = this.nestedFiles;
				this.nestedEnumerator = this.nestedFilesSource.GetEnumerator();
			}
			if (this.state == 0 || this.state == 1) {
				if (this.nestedEnumerator.MoveNext()) {
					this.nestedFile = this.nestedEnumerator.Current;
					this.current = this.nestedFile;
					this.state = 1;
					return true;
				}
				this.files = Directory.EnumerateFiles(this.RootPath);
				this.filesSource = this.files;
				this.filesEnumerator = this.filesSource.GetEnumerator();
			}
			if (this.filesEnumerator.MoveNext()) {
				this.file = this.filesEnumerator.Current;
				this.current = this.file;
				this.state = 2;
				return true;
			}
			return false;
		}

		    public string Current
		    {
		        get
		        {
		            string a = "";
		            a = this.current;
		            return a;
		        }
		    }

		    public IEnumerator<string> GetEnumerator()
		    {
		        IEnumerator<string> a;
		        if (this.state == 0)
		        {
		            a = this;
		        }
		        else
		        {
		            FileEnumerator d = new FileEnumerator();
		            d.RootPath = this.RootPath;
		            a = d;
		        }
		        return a;
		    }

		    Object IEnumerator.Current
		    {
		        get
		        {
		            object a = this.current;
		            return a;
		        }
		    }

		    IEnumerator IEnumerable.GetEnumerator()
		    {
		        return this.GetEnumerator();
		    }

		    public void Dispose()
		    {
		    }

			
		}
	}
