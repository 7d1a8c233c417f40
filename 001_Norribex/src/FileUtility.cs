using System;
using System.IO;
using System.Text;

namespace Norribex
{
	public static class FileUtility
	{
		/// <summary>
		/// file_mode decides create, append or truncate. Disposing the writer also closes the
		/// FileStream.
		/// </summary>
		public static StreamWriter OpenText(string file_path, FileMode file_mode, Encoding encoding)
		{
			return new FileWriterWithEncoding(new FileStream(file_path, file_mode), encoding);
		}
		public static void DirectoryCopy(string source_dir_name, string dest_dir_name, bool copy_sub_dirs)
		{
			DirectoryInfo dir = new DirectoryInfo(source_dir_name);
			DirectoryCopy(dir, dest_dir_name, copy_sub_dirs);
		}
		/// <summary>
		/// Throws if the source is missing. Subdirectories are listed before the destination is
		/// created, so a destination inside the source is not copied into itself.
		/// </summary>
		public static void DirectoryCopy(DirectoryInfo dir, string dest_dir_name, bool copy_sub_dirs)
		{
			if (!dir.Exists)
			{
				throw new DirectoryNotFoundException(
					"Source directory does not exist or could not be found: "
					+ dir.Name);
			}

			// Get the subdirectories for the specified directory.
			DirectoryInfo[] dirs = dir.GetDirectories();
			// If the destination directory doesn't exist, create it.
			if (!Directory.Exists(dest_dir_name))
			{
				PathUtil.MakeAllDirectory(dest_dir_name, false);
			}

			// Get the files in the directory and copy them to the new location.
			FileInfo[] files = dir.GetFiles();
			foreach (FileInfo file in files)
			{
				string tmppath = Path.Combine(dest_dir_name, file.Name);
				// Overwrite is false, so a file already present at the destination makes the copy
				// throw.
				file.CopyTo(tmppath, false);
			}

			// If copying subdirectories, copy them and their contents to new location.
			if (copy_sub_dirs)
			{
				foreach (DirectoryInfo subdir in dirs)
				{
					string tmppath = Path.Combine(dest_dir_name, subdir.Name);
					DirectoryCopy(subdir.FullName, tmppath, copy_sub_dirs);
				}
			}
		}

		private class FileWriterWithEncoding : StreamWriter
		{
			public FileWriterWithEncoding(Stream stream, Encoding encoding) : base(stream, encoding)
			{
			}

			protected override void Dispose(bool disposing)
			{
				base.Dispose(disposing);
			}
		}
	}
}
