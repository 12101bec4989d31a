/*
 * Builds the list of available filters by loading every *.fil file one level below the
 * Datafiles\Filter folder next to the executable. Entries can then be looked up by name or by full
 * path.
 */
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System;
using System.Linq;

namespace TVitcher
{
	public class FILList : List<FILItem>
	{
		protected string baseDir;

		public static string FilterDir()
		{
			return Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Datafiles\\Filter";
		}

		public FILList()
		{
			DirectoryInfo di = new DirectoryInfo(FilterDir());
			foreach (DirectoryInfo dir in di.GetDirectories())
			{
				// Only immediate subfolders are searched, so files lying directly in Filter are
				// ignored; a file that fails to load is skipped.
				foreach (FileInfo fi in dir.GetFiles("*.fil"))
				{
					try
					{
						String filename = fi.FullName;
						FILItem item = new FILItem(filename);
						Add(item);
					}
					catch
					{
						// continue
					}
				}
			}
		}

		public bool exists(string name)
		{
			foreach (FILItem f in this)
			{
				if (f.Name == name) return true;
				if (f.FileName == name) return true;
			}
			return false;
		}

		public FILItem Name2FIL(string name)
		{
			foreach (FILItem f in this)
			{
				if (f.Name == name) return f;
				if (f.FileName == name) return f;
			}
			// A name matching nothing falls back to the first loaded filter; with no filters
			// loaded, First throws.
			return this.First();
		}
	}
}
