/*
 * Downloads a single zip from a URL with WWW, saves it under persistentDataPath as patch.zip, and
 * extracts it into the Patch folder there, overwriting existing files. SimplePatch keeps its state
 * in static fields. BeginPatch starts the coroutine only from None, and GetPatchStatus reports the
 * state, the last error and the progress as text. DownLoad returns the status to None both after a
 * failed request and after an extraction attempt.
 */
using System;
using System.IO;
using UnityEngine;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// Downloading covers the WWW request; WriteToDisk covers extraction.
/// </summary>
public enum SimplePatchStatus
{
    None, 
    Downloading,
    WriteToDisk
}
/**
 * 特点:
 * 可以以zip方式更新任何文件资源
 * zip文件需要全部下载，占用流量大
 * 可以产生文件系统碎片（之前遗留的文件内容被zip直接覆盖，没有彻底清理掉）
 * 
 */
public class SimplePatch
{
    /// <summary>
    /// Lets BeginPatch run only one patch at a time.
    /// </summary>
    static SimplePatchStatus _patch_status = SimplePatchStatus.None;

    static WWW _downloader;

    /// <summary>
    /// Kept after a run so GetPatchStatus can show the last failure; BeginPatch clears it.
    /// </summary>
    static string _error;

    static string _cache_zip_path = Path.Combine(Application.persistentDataPath, "patch.zip");

    public static void BeginPatch(string url)
    {
        // Calls made while a patch is in progress are ignored.
        if (_patch_status != SimplePatchStatus.None)
            return;
        _patch_status = SimplePatchStatus.Downloading;
        _error = null;
        _downloader = null;
        Norribex.Main.StartCoroutine(DownLoad(url));
    }

    public static string GetPatchStatus()
    {
        var sb = new StringBuilder();
        sb.AppendLine(string.Format("当前状态:{0}", _patch_status.ToString()));
        if (_error != null)
        {
            sb.AppendLine(string.Format("error:{0}",_error));
        }
        // progress is WWW's fraction from 0 to 1, shown only while a request exists.
        if (_patch_status == SimplePatchStatus.Downloading && _downloader != null)
        {
            sb.AppendLine(string.Format("downloading process : {0}",_downloader.progress));
        }
        return sb.ToString();
    }

    private static System.Collections.IEnumerator DownLoad(string url)
    {
        _downloader = new WWW(url);
        yield return _downloader;
        // The zip is written to disk only when the request succeeded.
        _error = _downloader.error;
        if (_error == null)
        {
            File.WriteAllBytes(_cache_zip_path,_downloader.bytes);
        }
        _downloader.Dispose();
        _downloader = null;
        // A failed download ends here with status None, keeping _error for GetPatchStatus.
        if (_error != null)
        {
            _patch_status = SimplePatchStatus.None;
            yield break;
        }
        try
        {
            _patch_status = SimplePatchStatus.WriteToDisk;
            //以覆盖方式解压
            string target = Path.Combine(Application.persistentDataPath, "Patch");
            UnityEngine.Debug.Log(target);
            UnpackFiles(_cache_zip_path,target);
        }
        catch (Exception e)
        {
            // Extraction errors keep both the message and the stack trace; the finally block
            // resets the status either way.
            _error = e.Message + e.StackTrace;
            Debug.LogError(_error);
        }
        finally
        {
            _patch_status = SimplePatchStatus.None;
        }
    }
    /// <summary>
    /// 解压功能(解压压缩文件到指定目录)
    /// </summary> 
    /// <param name="file">待解压的文件</param>
    /// <param name="dir">指定目录</param>
    private static void UnpackFiles(string file, string dir) {
        //如果目录不存在则创建
        if (!Directory.Exists(dir))
            Directory.CreateDirectory(dir);

        ZipInputStream s = new ZipInputStream(File.OpenRead(file));

        ZipEntry theEntry;
        while ((theEntry = s.GetNextEntry()) != null) {
            string directoryName = Path.GetDirectoryName(theEntry.Name);
            string fileName = Path.GetFileName(theEntry.Name);

            // Entries that resolve outside dir are logged and skipped.
            if (!IsInsideDirectory(dir, Path.Combine(dir, theEntry.Name)))
            {
                Debug.LogError("Invalid zip entry path : " + theEntry.Name);
                continue;
            }

            // Directory entries only create folders.
            if (directoryName != String.Empty)
                Directory.CreateDirectory(Path.Combine(dir, directoryName));

            // File.Create truncates an existing file, so extraction overwrites it.
            if (fileName != String.Empty) {
                FileStream streamWriter = File.Create(Path.Combine(dir, theEntry.Name));
                int size = 2048;
                byte[] data = new byte[2048];
                while (true) {
                    size = s.Read(data, 0, data.Length);
                    if (size > 0) {
                        streamWriter.Write(data, 0, size);
                    } else {
                        break;
                    }
                }
                streamWriter.Close();
            }
        }
        s.Close();
    }

    /// <summary>
    /// Resolves both paths and ends each with exactly one separator before the prefix test, so a
    /// sibling such as "Patch2" is not treated as inside "Patch".
    /// </summary>
    private static bool IsInsideDirectory(string directory, string path)
    {
        string base_path = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string full_path = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return full_path.StartsWith(base_path, StringComparison.Ordinal);
    }
}
