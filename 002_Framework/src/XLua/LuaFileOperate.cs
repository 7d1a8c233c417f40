/*
 * Packs the files matched by *.lua under Application.dataPath/LuaScripts into a zip. In that zip,
 * the LuaScript entry is a custom indexed blob and the Version entry holds a seconds timestamp.
 * The blob is a header, giving the file count and, for each file, a lowercase relative name and an
 * absolute offset, followed by length-prefixed file contents. UnCompress is a Unity coroutine that
 * downloads such an archive with WWW, pulls out the LuaScript bytes and writes them to disk with
 * the four version bytes appended. LoadUnCompressFile then reads only that file's header, mapping
 * each name to the offset of its content record. All three methods share the Encoding field for
 * names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Norribex;
using UnityEngine;

namespace XLua
{
    public static class LuaFileOperate
    {
        /// <summary>
        /// UTF-8 without a byte-order mark, used both to write names in Compress and to read them
        /// in LoadUnCompressFile; replacing it makes names in existing files decode differently.
        /// </summary>
        public static Encoding Encoding = new UTF8Encoding(false);

        /// <summary>
        /// Works in two passes: the first reads every file and totals content and name sizes, and
        /// the second writes header and data, because absolute offsets depend on those totals.
        /// Returns without writing anything when the LuaScripts folder does not exist.
        /// </summary>
        public static void Compress(string save_path)
        {
            // byte_size sums raw content lengths; name_size sums encoded name lengths plus two
            // bytes per name for its ushort length prefix.
            int byte_size = 0;
            int name_size = 0;
            Dictionary<string, byte[]> all_file_bytes = new Dictionary<string, byte[]>();
            Dictionary<string, byte[]> all_file_name_bytes = new Dictionary<string, byte[]>();

            string root_path = Path.Combine(Application.dataPath, "LuaScripts") + "/";
            root_path = root_path.Replace("\\", "/");
            var directory = new DirectoryInfo(root_path);
            if (!directory.Exists) return;

            var files = directory.GetFiles("*.lua", SearchOption.AllDirectories).Where(i => i.Extension.ToLower() != "lua");
            foreach (var file in files)
            {
                // Splits the full path at its last slash into the folder (slash included) and the
                // bare file name; backslashes are replaced only to find the index, which stays
                // valid because a one-character swap keeps the length.
                string up_file_path = file.FullName.Substring(0, file.FullName.Replace("\\", "/").LastIndexOf("/", StringComparison.Ordinal) + 1);
                string file_name = file.FullName.Substring(file.FullName.Replace("\\", "/").LastIndexOf("/", StringComparison.Ordinal) + 1);
                string need_create_path = string.Empty;
                // The folder part beyond the root becomes the key prefix, and files directly in
                // the root get none; for example, .../LuaScripts/ui/Main.lua gives the key
                // ui/main.lua.
                if (up_file_path.Length > directory.FullName.Length)
                {
                    need_create_path = up_file_path.Substring(directory.FullName.Length);
                }


                string key_name = need_create_path + file_name;
                // Keys are lowercase with forward slashes; two paths that differ only in case give
                // the same key, and Dictionary.Add then throws.
                key_name = key_name.ToLower();
                key_name = key_name.Replace("\\", "/");
                byte[] file_bytes = File.ReadAllBytes(file.FullName);
                all_file_bytes.Add(key_name, file_bytes);
                byte_size += file_bytes.Length;

                byte[] file_name_bytes = Encoding.GetBytes(key_name);
                name_size += file_name_bytes.Length + 2;
                all_file_name_bytes.Add(key_name, file_name_bytes);

            }
            PathUtil.MakeAllDirectory(save_path, true);

            // Zip entry names are written with the UTF-8 code page, and the previous code page is
            // put back at the end.
            int last_code_page = ZipStrings.CodePage;
            ZipStrings.CodePage = Encoding.UTF8.CodePage;
            using (var zip_file_stream = new FileStream(save_path, FileMode.Create, FileAccess.Write))
            {
                using (var zip_stream = new ZipOutputStream(zip_file_stream))
                {
                    // The single LuaScript entry starts with the file count as a four-byte int.
                    zip_stream.PutNextEntry(new ZipEntry("LuaScript"));

                    byte[] temp_bytes = BitConverter.GetBytes(all_file_bytes.Count);
                    zip_stream.Write(temp_bytes, 0, temp_bytes.Length);

                    // Header size is the count int, all names with their prefixes, and one int
                    // offset per file, so the first data record starts right after it. Example:
                    // names a.lua and b.lua give 4 + 14 + 8 = 26.
                    int offset = temp_bytes.Length + name_size + all_file_name_bytes.Count * 4;

                    int begin_byte = offset;
                    // Data region holds, for each file, a four-byte length followed by its
                    // content. With contents of 10 and 20 bytes it is 30 + 8 = 38 bytes. It is
                    // buffered because it can only be written after the whole header.
                    byte[] read_write_bytes = new byte[byte_size + all_file_bytes.Count * 4];

                    using (var read_write_steam = new MemoryStream(read_write_bytes))
                    {
                        // One loop writes each header record to the zip and the matching data
                        // record to the buffer, so both follow the same order and each offset
                        // points at that file's length prefix.
                        foreach (var file_data in all_file_bytes)
                        {
                            var this_read_bytes = file_data.Value;
                            var this_name_bytes = all_file_name_bytes[file_data.Key];

                            temp_bytes = BitConverter.GetBytes((ushort)this_name_bytes.Length);
                            zip_stream.Write(temp_bytes, 0, temp_bytes.Length);
                            zip_stream.Write(this_name_bytes, 0, this_name_bytes.Length);

                            // Absolute offset of this file's record, counted from the start of the
                            // LuaScript entry.
                            temp_bytes = BitConverter.GetBytes(begin_byte);
                            zip_stream.Write(temp_bytes, 0, temp_bytes.Length);

                            temp_bytes = BitConverter.GetBytes(this_read_bytes.Length);
                            read_write_steam.Write(temp_bytes, 0, temp_bytes.Length);
                            read_write_steam.Write(this_read_bytes, 0, this_read_bytes.Length);


                            // Steps past the four-byte length and the content; in the example, 26
                            // becomes 40 for the second file.
                            begin_byte += temp_bytes.Length + this_read_bytes.Length;
                        }
                    }

                    zip_stream.Write(read_write_bytes, 0, read_write_bytes.Length);

                    // The Version entry stores seconds elapsed from the 1970 epoch, converted to
                    // local time, to local DateTime.Now; Convert.ToInt32 rounds that value and
                    // throws if it exceeds int range.
                    zip_stream.PutNextEntry(new ZipEntry("Version"));
                    DateTime time_start = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                    int times = Convert.ToInt32((System.DateTime.Now - time_start).TotalSeconds);
                    temp_bytes = BitConverter.GetBytes(times);
                    zip_stream.Write(temp_bytes, 0, temp_bytes.Length);

                    zip_stream.Flush();
                    zip_stream.Close();
                }
                zip_file_stream.Close();
            }
            ZipStrings.CodePage = last_code_page;
        }

        /// <summary>
        /// Coroutine: the caller must run it and let it finish before reading save_path. On a
        /// download error or timeout it logs and stops without writing the file.
        /// </summary>
        public static IEnumerator UnCompress(string source, string save_path)
        {
            int last_code_page = ZipStrings.CodePage;
            ZipStrings.CodePage = Encoding.UTF8.CodePage;

            byte[] read_bytes = null;
            byte[] versions = new byte[4];
            {
                string source_path = source;
                {
                    byte[] source_bytes;
                    using (WWW source_www = new WWW(source_path))
                    {
                        // The first yield waits on the request, and an error ends the coroutine
                        // after logging.
                        yield return source_www;
                        if (source_www.error != null)
                        {
                            Develop.LogErrorF("[LuaEngine] loading is failed. {0} : {1} ", source_path, source_www.error);
                            yield break;
                        }

                        // The counter checks 1000 down to 0, so the loop yields at most 1001 more
                        // times while the request is unfinished.
                        int load_count = 1000;
                        for (; load_count-- >= 0 && !source_www.isDone; )
                        {
                            yield return source_www;

                        }

                        if (!source_www.isDone || source_www.error != null)
                        {
                            Develop.LogErrorF("[LuaEngine] loading long time. {0} : {1} ", source_path, source_www.error);
                            yield break;
                        }

                        source_bytes = source_www.bytes;
                    }
                    using (MemoryStream ms = new MemoryStream(source_bytes))
                    {
                        using (ZipInputStream zip_steam = new ZipInputStream(ms))
                        {
                            ZipEntry zip_entry;
                            // Walks every entry and keeps only LuaScript and Version.
                            while ((zip_entry = zip_steam.GetNextEntry()) != null)
                            {
                                if (zip_entry.Name == "LuaScript")
                                {
                                    // Buffer sized from the uncompressed size recorded for the
                                    // entry.
                                    read_bytes = new byte[zip_entry.Size];

                                    int buf_size = 4096;
                                    var current_fill_num = 0;
                                    while (true)
                                    {
                                        // Reads at most 4096 bytes per call; once the buffer is
                                        // full the requested count is 0, Read returns 0 and the
                                        // loop ends, as it also does at the end of the entry.
                                        int progress = Mathf.Min(buf_size, read_bytes.Length - current_fill_num);
                                        int readBytesLength = zip_steam.Read(read_bytes, current_fill_num, progress);
                                        if (readBytesLength <= 0)
                                        {
                                            break;
                                        }
                                        current_fill_num += readBytesLength;
                                    }
                                }
                                else if (zip_entry.Name == "Version")
                                {
                                    // Reads the four timestamp bytes written by Compress.
                                    zip_steam.Read(versions, 0, versions.Length);
                                }
                            }
                            zip_steam.Close();
                        }
                        ms.Close();
                    }
                }
            }

            PathUtil.MakeAllDirectory(save_path, true);

            // The output is the raw LuaScript blob followed by the four version bytes, so offsets
            // from Compress count from the start of this file.
            using (var zip_file_stream = new FileStream(save_path, FileMode.Create, FileAccess.Write))
            {
                zip_file_stream.Write(read_bytes, 0, read_bytes.Length);
                zip_file_stream.Write(versions, 0, versions.Length);
                zip_file_stream.Flush();
                zip_file_stream.Close();
            }

            ZipStrings.CodePage = last_code_page;
        }

        /// <summary>
        /// Reads the header of a file written by UnCompress and adds each name with its offset to
        /// head_index; a name already present makes Add throw. Each offset locates a four-byte
        /// length followed by that file's content, neither of which is read here.
        /// </summary>
        public static void LoadUnCompressFile(string path, Dictionary<string, int> head_index)
        {
            using (var zip_steam = File.OpenRead(path))
            {
                using (BinaryReader zip_binary = new BinaryReader(zip_steam))
                {
                    // Fields are read in the order Compress wrote them: the count, then for each
                    // file a ushort name length, the name bytes and an int offset.
                    int zip_num = zip_binary.ReadInt32();

                    for (var i = 0; i < zip_num; i++)
                    {
                        ushort name_length = zip_binary.ReadUInt16();

                        byte[] name_byte = zip_binary.ReadBytes(name_length);
                        // Decoded with the shared Encoding, so the names match the keys built in
                        // Compress.
                        string name_str = Encoding.GetString(name_byte);

                        int offset = zip_binary.ReadInt32();
                        head_index.Add(name_str, offset);
                    }
                    zip_binary.Close();
                }
                zip_steam.Close();
            }
        }
    }
}
