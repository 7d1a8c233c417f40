/*
 * Extracts a zip held in memory into a directory synchronously, returning null on success or the
 * exception message on failure. Each entry's path is checked against the directory before folders
 * are created and the file is written.
 */
using System;
using System.IO;
using JetBrains.Annotations;
namespace Framework
{
	using Norribex;

	using ICSharpCode.SharpZipLib.Zip;

	public static class Uncompress
	{
		public static string Unzip(byte[] input_bytes, [NotNull]string directory, bool is_overwrite)
		{
			try
			{
				// The trailing slash lets entry paths be appended by concatenation.
				if (!directory.EndsWith("/"))
				{
					directory += "/";
				}
				using(var zip_stream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(new MemoryStream(input_bytes)))
				{
					ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry;
					while((zipEntry = zip_stream.GetNextEntry()) != null)
					{
						string file_full_path = zipEntry.Name;
						var file_name = Path.GetFileName(file_full_path);
						// Directory entries, which have an empty name, and entries named del are
						// skipped.
						if(
							file_name.IsNullOrEmpty() ||
							file_name == "del" //patch强制删除
						) { continue; }

						var dir_path = directory + Path.GetDirectoryName(file_full_path) + "/";
						if(!IsInsideDirectory(directory, dir_path + file_name))
						{
							Develop.LogError("[Unzip] invalid entry path : " + file_full_path);
							continue;
						}
						PathUtil.MakeAllDirectory(dir_path, true);

						file_name = dir_path + file_name;
						// Without is_overwrite, existing files are left as they are.
						if(File.Exists(file_name) && !is_overwrite) { continue; }
						using(var stream = File.Create(file_name))
						{
							var buf = new byte[2048];
							int read;
							while((read = zip_stream.Read(buf, 0, buf.Length)) > 0)
							{
								stream.Write(buf, 0, read);
							}
						}
					}
				}
				return null;
			}
			catch(Exception e)
			{
				// A failure stops the remaining entries; files already written stay on disk.
				Develop.LogError("[Unzip] error : " + e.Message);
				return e.Message;
			}
		}

		/// <summary>
		/// Both paths are resolved and ended with one separator before the prefix test, so a
		/// sibling such as "patch2" does not match "patch".
		/// </summary>
		private static bool IsInsideDirectory(string directory, string path)
		{
			string base_path = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string full_path = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return full_path.StartsWith(base_path, StringComparison.Ordinal);
		}
		
	}
}
