/*
 * File-system path helpers: separator normalisation, parent lookup, creating every missing
 * directory on a path, and recursive deletion. DirectorySeperators holds both the platform
 * separator and the alternate one, and every split or search here uses both.
 */
namespace Norribex
{
	using System;
	using System.IO;
	using JetBrains.Annotations;

	public static class PathUtil
	{
		public static readonly char[] DirectorySeperators = new[] {Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar};
		/// <summary>
		/// Cuts at the last separator of either kind: "a/b/c" gives "a/b". A path with no separator
		/// is returned unchanged.
		/// </summary>
		public static string GetParentPath(string path)
		{
			if (path == null)
				return null;
			int last_index = path.LastIndexOfAny(DirectorySeperators);
			return last_index < 0 ? path : path.Substring(0, last_index);
		}
		public static string SeperatorToSlash(string path)
		{
			return path == null ? null : path.Replace('\\', '/');
		}
		public static string SeperatorToSlashAndAppend(this string path)
		{
			if (path == null)
				return null;
			if (path.Length == 0)
				return path;
			path = path.Replace('\\', '/');
			return (path[path.Length - 1] == '/') ? path : path + '/';
		}
		/// <summary>
		/// Unlike SeperatorToSlashAndAppend, this leaves backslashes as they are.
		/// </summary>
		public static string AppendSlash(string path)
		{
			if (path == null)
				return null;
			if (path.Length > 0 && path[path.Length - 1] != '/')
				return path + '/';
			return path;
		}
		/// <summary>
		/// With is_last_file the final segment is treated as a file name and dropped first. Each
		/// segment is then created in turn, joined with the platform separator.
		/// </summary>
		public static void MakeAllDirectory(string path, bool is_last_file = true)
		{
			if (is_last_file)
			{
				path = System.IO.Path.GetDirectoryName(path);
			}
			if (path == null)
				return;
			var dir_names = path.Split(DirectorySeperators);
			if (dir_names.Length == 0)
				return;
			path = dir_names[0];
			if (path == null)
				path = string.Empty;
			else if(path != string.Empty && !Directory.Exists(path))
				Directory.CreateDirectory(path);
			for (int i = 1; i < dir_names.Length; ++i)
			{
				path += Path.DirectorySeparatorChar.ToString();
				var new_dir = dir_names[i];
				// Empty segments from a leading or doubled separator are skipped, yet the
				// separator stays, so "/a/b" keeps its root.
				if(new_dir.IsNullOrEmpty())
					continue;
				path += new_dir;
				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);
			}
		}
		public static void DeleteDirectoryAndAllContents([NotNull] this string path, bool delete_self)
		{
			DeleteDirectoryAndAllContents(new DirectoryInfo(path), delete_self);
		}
		/// <summary>
		/// Files go first and subfolders are always removed, so the folder is empty before the
		/// optional delete of itself. A missing folder is a no-op.
		/// </summary>
		public static void DeleteDirectoryAndAllContents([NotNull] this DirectoryInfo dir, bool delete_self)
		{
			if (!dir.Exists)
				return;
			FileInfo[] files = dir.GetFiles();
			foreach (FileInfo file in files)
			{
				file.Delete();
			}
			DirectoryInfo[] sub_dirs = dir.GetDirectories();
			foreach (var sub_dir in sub_dirs)
			{
				DeleteDirectoryAndAllContents(sub_dir, true);
			}
			if (delete_self)
				dir.Delete();
		}
	}
}
