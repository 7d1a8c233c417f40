using System.Linq;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using GCloudUpdate;
using Norribex;
using Dalvivik;
using UnityEngine.Assertions;
using JetBrains.Annotations;
using UnityEngine.Networking;
#if UNITY_EDITOR
using UnityEditor;
#elif UNITY_ANDROID
using UnityEngine.Android;
#endif

namespace Framework
{
    public class Deploy : IDisposable
    {
        public enum State
        {
            None,
            Booting,
            Started,
            Downloading,
            Failed,
            Aborted,
            Completed,
            ReDownloading
        }
        public enum ContinueDownload
        {
            None,
            Continue,
            UnZip,
            ReDownload
        }


        public static event Action<int, int> EventProcess;

        public static string New_Patch
        {
            get
            {
                return _new_patch;
            }
            set
            {
                _extern_dir = null;
                 _new_patch = value;
            }
        }

        private static string _new_patch = null;

        public static string ExternDir
        {
            get
            {
                if (_extern_dir != null) return _extern_dir;

                var path = _new_patch ?? _PATCH_DIR;

                return _extern_dir = SystemPath.PersistentDataPath.SeperatorToSlashAndAppend() + path + "/";
            }
        }

        public static string PersistentPath
        {
            get
            {
                return SystemPath.PersistentDataPath.SeperatorToSlashAndAppend();
            }
        }

        public static string InternalDir
        {
            get
            {
                if (_internal_dir != null) return _internal_dir;

                _internal_dir = UnityEngine.Application.streamingAssetsPath;
                _internal_dir = _internal_dir.SeperatorToSlashAndAppend() + "Patch/";

                return _internal_dir;
            }
        }

        public static string InternalDirWWW
        {
            get
            {
                return InternalDir;
            }
        }

        public static int InitialBuildNo
        {
            get
            {
                var build_no_asset = (TextAsset)Resources.Load(BUILDNO_RESOURCE_NAME);
                if (build_no_asset == null)
                {
                    Develop.LogError("No BuildNo asset");
                    return -1;
                }

                return _GetBuildNo(build_no_asset.text);
            }
        }

        public static int BuidNo
        {
            get
            {
                var build_no = ReadBuildNo(PATCH_VER);
                return build_no < 0 ? InitialBuildNo : build_no;
            }
        }

        public const string SoundDir = "Sound";
        public const string AssetBundleDir = "AssetBundles";
        public const string LuaScriptDir = "LuaScripts";

        public const string PATCH_VER = "Patch.ver";
        private const string _PATCH_DIR = "Patch";
        private const string _INITIAL_VESION = "PatchInitial.ver";
        private const string _RECENT_VESION = "PatchRecent.ver";
        private const string _RECENT_FILE = "PatchFile.txt";
        private const char _SERVER_TRASH_CHAR = '\ufeff';

        public const string ERROR_MARK = "우엑";

        private static string _extern_dir;
        private static string _internal_dir;


        public const string BUILDNO_RESOURCE_NAME = "BuildNo";
        public const string APP_VERSION_NAME = "AppVersion";
        public const string RES_VERSION_NAME = "ResVersion";

        [NotNull]
        private readonly string _server_url;
        private Downloader _downloader;
        private int _all_file_received;

        private bool _is_downloaded;
        private WWW _boot_www;
        private int _file_received;
        private List<DeployError> _errors;
        private string[] _version_infos;
        private static int _new_version=0;
        private string _broken_contents;
        public bool isReCheck = false;
        private string _last_downloaded_file;

        public Deploy([NotNull] string server_url)
        {
            _server_url = server_url;
        }

        private static Downloader _CreateDownloader(int total_count, bool is_continue, bool is_unzip)
        {
            return new Downloader_WWW(ExternDir);
        }

        public void Dispose()
        {
            _DestroyDownloader();

            if (_boot_www != null)
            {
                _boot_www.Dispose();
                _boot_www = null;
            }
        }

        public State CurrentState
        {
            get;
            private set;
        }

        public bool IsNone
        {
            get { return CurrentState == State.None; }
        }

        public bool IsBooting
        {
            get { return CurrentState == State.Booting; }
        }

        public bool IsRunning
        {
            get { return CurrentState == State.Started || CurrentState == State.Downloading; }
        }

        public bool IsDone
        {
            get { return CurrentState == State.Failed || CurrentState == State.Aborted || CurrentState == State.Completed; }
        }

        public bool IsFailed
        {
            get { return CurrentState == State.Failed; }
        }

        public bool IsAborted
        {
            get { return CurrentState == State.Aborted; }
        }

        public bool IsCompleted
        {
            get { return CurrentState == State.Completed; }
        }

        public bool IsReDownload
        {get { return CurrentState == State.ReDownloading; }}

        public bool IsPaused
        {
            get;
            private set;
        }

        public string CurrentFile
        {
            get { return CurrentState == State.Downloading && _downloader != null ? _downloader.CurrentFile : null; }
        }

        public int ReceviedBytes
        {
            get
            {
                return _downloader == null || _last_downloaded_file == _downloader.CurrentFile
                    ? _all_file_received
                    : _all_file_received + _downloader.FileReceived;
            }
        }

        public bool HasDownloaded
        {
            get
            {
                if (_is_downloaded)
                {
                    return true;
                }

                if (_boot_www != null)
                {
                    return _file_received < _boot_www.bytesDownloaded;
                }

                if (_downloader != null)
                {
                    return _file_received < _downloader.FileReceived;
                }

                return false;
            }
        }

        public void ClearDownloadMark()
        {
            _is_downloaded = false;

            if (_boot_www != null)
            {
                _file_received = _boot_www.bytesDownloaded;
            }
            else if (_downloader != null)
            {
                _file_received = _downloader.FileReceived;
            }
            else
            {
                _file_received = 0;
            }
        }

        private void _MarkNextFile()
        {
            _is_downloaded = true;
            _file_received = 0;
        }

        public IEnumerable<DeployError> TakeErrors()
        {
            var old_errors = _errors;
            _errors = null;

            return old_errors.EmptyIfNull();
        }

        private void _AppendError(string filename, string error_message)
        {
            if (_errors == null)
            {
                _errors = new List<DeployError>();
            }

            _errors.Add(new DeployError { FileName = filename, ErrorMessage = error_message });
        }

        public static bool IsBooted
        {
            get;
            private set;
        }

        public static bool IsFirstInitial()
        {
            var devVer = GCloudManager.PROGRAM_VERSION;
            var txtVer = GCloudManager.PROGRAM_TXT_VERSION;

            if (devVer != txtVer)
                return true;
                
            return false;
        }

        public static IEnumerator InitialBuild()
        {

            var internal_initial_buildno = InitialBuildNo;
            var external_initial_buildno = ReadBuildNo(_INITIAL_VESION);

            if (internal_initial_buildno == external_initial_buildno)
            {
                IsBooted = true;
                yield break;
            }

            _LogInfo("Prepare Patch on Runtimeinitialize - 1 : internal = " + internal_initial_buildno);
            var target_dir = new DirectoryInfo(ExternDir);

            if (target_dir.Exists == false)
            {
                target_dir.Create();
            }
            else
            {

                target_dir.DeleteDirectoryAndAllContents(false);
            }
            _LogInfo("Prepare Patch on Runtimeinitialize - 2");

            if (Application.platform == RuntimePlatform.Android)
            {
                yield return CopyAssetBundles();
            }
            _LogInfo("Prepare Patch on Runtimeinitialize - 3");
            WriteBuildNo(ExternDir + _INITIAL_VESION, internal_initial_buildno);
            IsBooted = true;
            yield break;
        }

        //Table
        private static IEnumerator CopyTable()
        {
            var curr_prepare_nuum = 0;

            //DB목록 가져오기
            string db_txt;
            using (var list = new WWW(InternalDirWWW + "Table/dblist.txt"))
            {
                while (!list.isDone && list.error == null)
                {
                    yield return list;
                }

                if (list.error != null || list.bytes == null || list.bytes.Length <= 0)
                {
                    yield break;
                }

                var utf = new UTF8Encoding(false);
                db_txt = utf.GetString(list.bytes);
            }

            //한줄씩 db목록에 등록합니다.
            List<string> table_names = new List<string>(256);
            using (var r = new StringReader(db_txt))
            {
                while (r.Peek() != -1)
                {
                    var line = r.ReadLine();
                    if (line != null)
                    {
                        var txt = line.Trim();
                        if (!txt.IsNullOrEmpty())
                        {
                            table_names.Add(txt);
                        }
                    }
                }

                r.Close();
            }
        }

        public static IEnumerator CopyAssetBundles()
        {
            string sound_txt_path = InternalDir + "Sound/Android/sound.txt";
            List<string> sound_names = new List<string>(256);
            //Sound 목록 가져오기
            {
                string sound_txt;
                using (var bundle_copy = new WWW(sound_txt_path))
                {

                    yield return bundle_copy;

                    if (bundle_copy.error != null || bundle_copy.bytes == null || bundle_copy.bytes.Length <= 0)
                    {
                        Develop.LogErrorF("[AssetBundle] Sound names list read failed. path = {0},error = {1} ", sound_txt_path, bundle_copy.error);
                        yield break;
                    }

                    var utf = new UTF8Encoding(false);
                    sound_txt = utf.GetString(bundle_copy.bytes);
                }
                //한줄씩 sound 파일이름 목록에 등록합니다.
                using (var r = new StringReader(sound_txt))
                {
                    while (r.Peek() != -1)
                    {
                        var line = r.ReadLine();
                        if (line != null)
                        {
                            var txt = line.Trim();
                            if (!txt.IsNullOrEmpty())
                            {
                                sound_names.Add(txt);
                            }
                        }
                    }

                    r.Close();
                }
            }
            string[] audio_files = sound_names.ToArray();
            var audio_itor = PrepareBundles(audio_files, "Sound/Android");

            while (audio_itor.MoveNext())
            {
                var www = audio_itor.Current;

                while (www != null && (!www.isDone && www.error == null))
                {
                    yield return www;
                }
            }
        }



        static IEnumerator<WWW> PrepareBundles(string[] files, string file_type)
        {
            foreach (string filePath in files)
            {
                string srcPath = InternalDir + file_type + "/" + filePath;
                string destPath = ExternDir + file_type + "/" + filePath;

                    using (var bundle_copy = new WWW(srcPath))
                    {

                        yield return bundle_copy;

                        if (!bundle_copy.isDone || bundle_copy.error != null)
                        {
                            Develop.LogErrorF("[AssetBundle] AssetBundle copy is failed. {0} : {1} ", filePath, bundle_copy.error);
                            continue;
                        }
                        PathUtil.MakeAllDirectory(destPath, true);
                        File.WriteAllBytes(destPath, bundle_copy.bytes);
                    }
            }

            yield break;
        }


        public string NewVersion
        {
            get;
            private set;
        }

        public bool NewPatch
        {
            get;
            private set;
        }

        public int TotalBytes
        {
            get;
            private set;
        }

        //가장 최신 버젼의 번호
        public static int MaxVersion
        {
            get { return _new_version; }
        }

        public IEnumerator RetrieveVersion(Func<string, bool> query_can_delete)
        {

            if (CurrentState != State.None)
            {

                yield break;
            }

            CurrentState = State.Booting;
            NewPatch = false;

            _boot_www = null;
            _new_version = 0;

            _is_downloaded = true;
            _LogInfo("Boot - 2");
            _is_downloaded = false;

            var it = _RetrieveVersionInfo(); //최신 버전 번호 받아오기
            while (it.MoveNext())
            {
                yield return it.Current;
            }

            if (_version_infos.IsNullOrEmpty())
            {
                yield break;
            }
            _LogInfo("Boot - 3 : version info = " + _version_infos);

            for (var i = 1; i < _version_infos.Length; i++)
            {
                var version_info = _version_infos[i];
                if (query_can_delete != null)
                {
                    if (query_can_delete(version_info) == false)
                    {
                        continue;
                    }
                }

                var delete_file_path = ExternDir + version_info;
                if (File.Exists(delete_file_path))
                {
                    File.Delete(delete_file_path);
                }
            }

            NewPatch = true;
            CurrentState = State.Started;
        }



        private IEnumerator _RetrieveVersionInfo()
        {
            _boot_www = new WWW(_server_url); //서버에 최신 버젼 번호 요청
            _version_infos = null;
            _LogInfo("Retreive - 1");
            while (_boot_www != null && _boot_www.error == null && !_boot_www.isDone)
            {
                yield return _boot_www;
            }

            _LogInfo("Retreive - 3");
            if (_boot_www == null)
            {
                yield break;
            }

            if (_boot_www.error != null)
            {
                _SetFail("Booting", "Retrieving Patch Version is failed. : " + _boot_www.error);
                yield break;
            }

            _LogInfo("Retreive - 4");
            _MarkNextFile();
            var info_text = _boot_www.text;

            _boot_www.Dispose();
            _boot_www = null;

            var info = JsonUtility.FromJson<ServerPatchInfo>(info_text);

            if(info.code != 0)
            {
                _SetFail("Booting", "Retrieving Patch error : :  " + info.msg);
            }
            else if(string.IsNullOrEmpty(info.res_url))
            {
                CurrentState = State.Completed;
            }
            else
            {
                _version_infos = new string[] { info.res_url };
                _new_version = info.max_ver;
                TotalBytes = info.zip_size;
            }

            _LogInfo("Retreive - end");
        }

        //ZIP을 다운 받고 ZIp을 푼 이후 버젼 번호를 기재합니다.
        public static void WriteBuildNo(string file_path, int buildno)
        {
            PathUtil.MakeAllDirectory(file_path, true);
            File.WriteAllText(file_path, buildno.ToString());
        }

        public static void WriteRequestUrl(string url, int version, int totalbytes)
        {
            PathUtil.MakeAllDirectory(ExternDir + "download.txt", true);
            File.WriteAllText(ExternDir + "download.txt", $"{url}|{version}|{totalbytes}");
        }

        public static string ReadRequestUrl()
        {
            var path = ExternDir + "download.txt";

            if (File.Exists(path) == false)
            {
                return string.Empty;
            }

            return File.ReadAllText(path);
        }

        public static void DeleteDownloadFile()
        {
            var path = ExternDir + "download.txt";

            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        public static void DeleteExternDir()
        {
            var path = ExternDir;
            if (Directory.Exists(path))
            {
                path.DeleteDirectoryAndAllContents(false);
            }
        }

        public static void DeleteRecentFile()
        {
            var path = ExternDir + _RECENT_VESION;

            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        public static void WriteBuildNo(string file_path, string buildno)
        {
            PathUtil.MakeAllDirectory(file_path, true);
            File.WriteAllText(file_path, buildno);
        }




        public static int ReadBuildNo(string file_name)
        {
            var path = ExternDir + file_name;
            if (File.Exists(path) == false)
                return -1;
            return _GetBuildNo(File.ReadAllText(path));
        }

        private static int _GetBuildNo(string build_no_text)
        {
            int build_no;
            if (int.TryParse(build_no_text, out build_no))
            {
                return build_no;
            }
            return 0;
        }

        public IEnumerable Run()
        {
            _LogInfo("Run - 1");
            if (CurrentState != State.Started)
            {
                yield break;
            }
            _LogInfo("Run - 2");
            if (_version_infos == null || _version_infos.Length == 0)
            {
                yield break;
            }

            var requestURL= _version_infos[0];
            bool is_continue = false;
            bool is_unzip = false;


            var old_url = string.Empty;
            int old_version = 0;
            int old_total_bytes = 0;
            var cd = CheckContinueDownload(out old_url, out old_version, out old_total_bytes);
            switch (cd)
            {
                case ContinueDownload.None:
                    break;
                case ContinueDownload.Continue:
                    requestURL = old_url;
                    TotalBytes = old_total_bytes;
                    _new_version = old_version;
                    is_continue = true;
                    break;
                case ContinueDownload.UnZip:
                    requestURL = old_url;
                    TotalBytes = old_total_bytes;
                    _new_version = old_version;
                    is_unzip = true;
                    break;
                case ContinueDownload.ReDownload:
                    DeleteDownloadFile();
                    DeleteRecentFile();
                    DeleteDownloadZip(old_url);
                    CurrentState = State.ReDownloading;
                    yield break;
            }

            _LogInfo("Run - 7");
     

            WriteBuildNo(ExternDir + _RECENT_VESION, _new_version);
            _LogInfo("Run - 9");
            _downloader = _CreateDownloader(TotalBytes, is_continue, is_unzip);
            _downloader.OnSingleDownload += _AfterDownloadFile;
            _downloader.Run();

            CurrentState = State.Downloading;

            _LogInfo("Run - 10");
            _downloader.AddFile(requestURL);
            WriteRequestUrl(requestURL, _new_version, TotalBytes); 
            _LogInfo("Run - 11");

            do
            {
                _downloader.CheckUnZipComplete();
                yield return null;

                if (_downloader == null)
                {
                    Develop.LogError("downloader destoryed when downloading");
                    yield break;
                }

                bool has_error = false;
                foreach (var error in _downloader.TakeErrors())
                {
                    has_error = true;
                    _AppendError(error.FileName, error.ErrorMessage);
                }

                if (has_error)
                {
                    _DestroyDownloader();
                    _SetFail("Download", "Failed");
                    yield break;
                }
            }
            while (_downloader.IsSleeping == false || _downloader.IsUnZipping);
            _LogInfo("Run - 12");
            _DestroyDownloader();

            if (File.Exists(ExternDir + _RECENT_FILE))
                File.Delete(ExternDir + _RECENT_FILE);
            _LogInfo("Run - 13");
            DeleteDownloadFile();
            if (File.Exists(ExternDir + PATCH_VER))
                File.Delete(ExternDir + PATCH_VER);
            File.Move(ExternDir + _RECENT_VESION, ExternDir + PATCH_VER);
            _LogInfo("Run - 14");

            if (isReCheck == true)
            {
                isReCheck = false;
                CurrentState = State.ReDownloading;
                yield break;
            }
            else
            {
                CurrentState = State.Completed;
            }
           
        }

        ContinueDownload CheckContinueDownload(out string url, out int version, out int totalbytes)
        {
            url = string.Empty;
            version = 0;
            totalbytes = 0;

            return ContinueDownload.None;

        }

        //처음부터 받아야 하는 함수
        public static void ClearExternDir()
        {
            var target_dir = new DirectoryInfo(ExternDir);

            if (target_dir.Exists)
            {
                target_dir.DeleteDirectoryAndAllContents(false);
            }
        }

        void DeleteDownloadZip(string url)
        {
            var path = ExternDir + Path.GetFileName(url);

            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        //downloader를 받으면서 실행됨.  
        private void _AfterDownloadFile(Downloader downloader)
        {

            _LogInfo("Download : " + _downloader.CurrentFile);
            _last_downloaded_file = _downloader.CurrentFile;
            // _downloader.FileReceived는 각 파일의 크기를 의미합니다.
            File.WriteAllText(ExternDir + _RECENT_FILE, _last_downloaded_file, Encoding.UTF8);
            _all_file_received += _downloader.FileReceived;
            _MarkNextFile();

            isReCheck = true;
        }

        public void Pause()
        {
            if (IsPaused)
            {
                return;
            }

            IsPaused = true;

            if (_downloader != null)
            {
                _downloader.Pause();
            }
        }

        public void Resume()
        {
            if (!IsPaused)
            {
                return;
            }

            IsPaused = false;

            if (_downloader != null)
            {
                _downloader.Resume();
            }
        }

        public void Abort()
        {
            if (CurrentState != State.None && !IsDone)
            {
                CurrentState = State.Aborted;
                Dispose();
            }
        }

        private void _SetFail(string file_name, string error_message)
        {
            CurrentState = State.Failed;
            Dispose();
            showError("[Deploy] FileName = " + file_name + ", ErrorMessage = " + error_message);

            Develop.LogError("[Deploy] FileName = " + file_name + ", ErrorMessage = " + error_message);

            _AppendError(file_name, error_message);
        }

        UnityEngine.GameObject errorDialog = null;
        private void showError(string errormsg)
        {
            Debug.LogError(errormsg);
            if (errorDialog == null)
            {
                var prefab = AssetManager.LoadSync("UI_prefab/PatchErrorDialogM.prefab", null, false, true);
                errorDialog = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(prefab, UIManager.GetSubCanvas(UIDepth.Top));
                GameObject btn = GameObject.Find($"BtnClose");
                Button btnComponent = btn.GetComponent<Button>();
                btnComponent.onClick.AddListener(delegate ()
                {
                    errorDialog.SetActive(false);
                });
            }

            GameObject LabTitle = GameObject.Find($"LabTitle");
            UILanguageText labComponent = LabTitle.GetComponent<UILanguageText>();
            labComponent.text = "Faile!!";

            GameObject ContentText = GameObject.Find($"ContentText");
            Text txtComponent = ContentText.GetComponent<Text>();
            txtComponent.text = errormsg + " 请稍后更新";


            errorDialog.SetActive(true);
        }


        private void _DestroyDownloader()
        {
            if (_downloader == null)
            {
                return;
            }

            _downloader.OnSingleDownload -= _AfterDownloadFile;
            _downloader.Dispose();
            _downloader = null;
        }

        private static bool _TryIntParse(string text, out int result)
        {
            result = 0;

            if (text.IsNullOrEmpty())
            {
                return false;
            }

            var i = 0;
            do
            {
                var ch = text[i];

                if (ch < '0' || ch > '9')
                {
                    return false;
                }

                result = result * 10 + (ch - '0');
            } while (++i < text.Length); //체크할 문자열의 총 인덱스 수보다 적을 때 까지 ++i(전위증가연산자 i = i+1 )

            return true;
        }

        

        

        private static void _LogInfo(string text)
        {
            Debug.Log("[Deploy] " + text);
        }

        public static int TrimPHPGarbage(string message)
        {
            int result = 0;
            while (result < message.Length)
            {
                if (message[result] != '\uFEFF')
                {
                    break;
                }

                ++result;
            }

            return result;
        }
    }
}
