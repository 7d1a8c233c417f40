/*
 * Runs the patch check and download as coroutines on Main and reports the outcome through static
 * events. Download builds the request address from ProjName and Deploy.BuidNo. _EnumDownload waits
 * for Deploy.IsBooted, steps the version check, then steps patcher.Run, storing the outcome in
 * _status. _EnumBeginDownLoad maps _status to EventUpdateResult, EventCheckUpdateResult or
 * EventReDownload, then raises EventFinish. Extraction progress arrives through showUnZip, which
 * Downloader calls, and PatchWithoutUI subscribes default handlers, including one that restarts
 * Download after a redownload.
 */
using System;
using System.IO;
using System.Collections.Generic;
using JetBrains.Annotations;
using System.Collections;

using Norribex;
using ICSharpCode.SharpZipLib.Zip;
using Framework.Temp;

namespace Framework
{
	public static class Patch
	{
		const string _PATCH_SERVER_ADDR_FORMAT = "http://172.16.2.109:9000/api/v1/getzip?proj={0}&version={1}";
		const string _PATCH_MASTER_SERVER_ADDR_FORMAT = "http://203.0.113.10:9001/api/v1/getzip?proj={0}&version={1}";

		const string _PATCH_SERVER_ADDR_FORMAT_TYPE = "http://172.16.2.109:9000/api/v1/getzip?proj={0}&version={1}&type={2}";
		const string _PATCH_MASTER_SERVER_ADDR_FORMAT_TYPE = "http://203.0.113.10:9001/api/v1/getzip?proj={0}&version={1}&type={2}";

		//patch超时时间为50s
		const float _TIME_OUT = 50f;
		/// <summary>
		/// Yielding null waits one frame.
		/// </summary>
		const object _WAIT_OBJECT = null;

		/// <summary>
		/// When set, ProjName uses BuildingBrachName in place of the feature name.
		/// </summary>
		public static bool IsBuilding = false;

		public static string BuildingBrachName = null;

		public static bool BeginDownLoadFiles { get; set; }
		public static bool IsShowUI = false;

		static DateTime last_update_time;

		public static event Action<int, int> EventUnzipProcess;
		public static event Action<int, int> EventProcess;
		public static event Action<bool, int, string> EventCheckUpdateResult;
		public static event Action<bool> EventUpdateResult;
		public static event Action EventReDownload;
		public static event Action EventFinish;

		/// <summary>
		/// Outcome of the last run; Download resets it to None.
		/// </summary>
		static PatchStatus _status { get; set; }

		/// <summary>
		/// Example: with FeatureName "develop" and IsBuilding false, this returns
		/// "develop_android".
		/// </summary>
		public static string ProjName
		{
			get
			{
				string platform = "android";
				string branch_name = AutoConfig.FeatureName;
				if(IsBuilding){
					branch_name = BuildingBrachName;
				}
				return string.Format("{0}_{1}", branch_name, platform);
			}
		}
		public static string GetBranchName(bool is_convert_slash = true)
		{
			return AutoConfig.FeatureName;
		}

		/// <summary>
		/// Example: "release/1.2-a" becomes "release_1_2_a".
		/// </summary>
		public static string ConvertSlash(string s)
		{
			s = s.Replace('/', '_');
			s = s.Replace('-', '_');
			s = s.Replace('.', '_');
			return s;
		}

		/// <summary>
		/// Example: "release/1.0" maps to "release" and "hotfix_x" to "master"; other names pass
		/// through unchanged.
		/// </summary>
		public static string ConvertBranchName(string branch_name)
		{ 
			if (branch_name.Contains("release/") || branch_name.Contains("release_"))
			{
				branch_name = "release";
			}
			else if (branch_name.Contains("hotfix/") || branch_name.Contains("hotfix_"))
			{
				branch_name = "master";
			}
			return branch_name;
		}

		/// <summary>
		/// Passed to RetrieveVersion; paths under Table/ report false here.
		/// </summary>
		static bool _CanDelete(string file_path)
		{
			if (file_path.StartsWith("Table/")) { return false; }
			return true;
		}

		/// <summary>
		/// Only the "master" branch selects the master server format, and the coroutine starts only
		/// in play mode.
		/// </summary>
		public static void Download()
		{
			BeginDownLoadFiles = false;
			_status = PatchStatus.None;
			int model_no = Deploy.BuidNo;

			string branch_name = AutoConfig.FeatureName;
			string _PATCH_SERVER_ADDR_FORMAT_ = _PATCH_SERVER_ADDR_FORMAT;
			if(branch_name == "master"){
				_PATCH_SERVER_ADDR_FORMAT_ = _PATCH_MASTER_SERVER_ADDR_FORMAT;
			}
			var patch_url = string.Format(_PATCH_SERVER_ADDR_FORMAT_, ProjName, model_no);
			var patcher = new Deploy(patch_url);

			if(UnityEngine.Application.isPlaying)
			{
				Main.StartCoroutine(_EnumBeginDownLoad(patcher));
			}
		}

		static IEnumerator _EnumBeginDownLoad(Deploy patcher)
		{
			// Download has just reset _status to None, so the full download normally runs here.
			if(_status == PatchStatus.None) { yield return _EnumDownload(patcher); }
			else { yield return _WAIT_OBJECT; }
			switch(_status)
			{
				case PatchStatus.Ok:
					if(EventUpdateResult != null) { EventUpdateResult(true); }
					break;
				case PatchStatus.FailedWhenCheckUpdate:
					if(EventCheckUpdateResult != null) { EventCheckUpdateResult(false, 0, string.Empty); }
					break;
				case PatchStatus.NeedNewPackage:
					if(EventCheckUpdateResult != null) { EventCheckUpdateResult(true, 0, patcher.NewVersion); }
					break;
				case PatchStatus.FailedWhenDownLoad:
					if(EventUpdateResult != null) { EventUpdateResult(false); }
					break;
				// A redownload returns before EventFinish and leaves the restart to
				// EventReDownload handlers.
				case PatchStatus.ReDownload:
					if(EventReDownload != null) { EventReDownload(); }
					yield break;
			}
			// IsShowUI is reset only when EventFinish has subscribers.
			if(EventFinish != null) { EventFinish(); IsShowUI = false;}
		}
		public static void showUnZip(int count, int total){
			if(EventUnzipProcess != null) { EventUnzipProcess(count, total); }
		}

		static IEnumerator _EnumDownload(Deploy patcher)
		{
			// Deadline is kept in unscaled time, so changes to the game time scale do not stretch
			// it.
			float timeout_remained = UnityEngine.Time.unscaledTime + _TIME_OUT;
			using(patcher)
			{
				while(!Deploy.IsBooted) { yield return null; }
				var it = patcher.RetrieveVersion(_CanDelete);

				// One step per frame. A step that downloaded something pushes the deadline back by
				// _TIME_OUT, and a stall past the deadline aborts the check.
				while(it.MoveNext())
				{
					yield return null;
					foreach(var e in patcher.TakeErrors())
					{
						Develop.LogErrorF("Patch error : Step = {0}, Message = {1}", new object[] { e.FileName, e.ErrorMessage });
					}
					if(patcher.HasDownloaded)
					{
						patcher.ClearDownloadMark();
						timeout_remained = UnityEngine.Time.unscaledTime + _TIME_OUT;
					}
					else if(timeout_remained <= UnityEngine.Time.unscaledTime)
					{
						patcher.Abort();
						break;
					}
				}
				foreach(var e in patcher.TakeErrors()) { Develop.LogErrorF("Patch error : Step = {0}, Message = {1}", new object[] { e.FileName, e.ErrorMessage }); }
				// Order matters: failure is tested before NewVersion, and NewPatch false means the
				// client is already current.
				if(patcher.IsFailed || patcher.IsAborted)
				{
					_status = PatchStatus.FailedWhenCheckUpdate;
					yield break;
				}
				if(patcher.NewVersion != null)
				{
					patcher.Abort();
					_status = PatchStatus.NeedNewPackage;
					yield break;
				}
				if(!patcher.NewPatch)
				{
					_status = PatchStatus.Ok;
					yield break;
				}
				// Announces the total patch size before the download starts.
				if(EventCheckUpdateResult != null) { EventCheckUpdateResult(true, patcher.TotalBytes, string.Empty); }
				foreach(var request in patcher.Run())
				{
					yield return null;
					if(EventProcess != null) { EventProcess(patcher.ReceviedBytes, patcher.TotalBytes); }
					foreach(var e in patcher.TakeErrors()) { Develop.LogErrorF("Patch error : File = {0}, Message = {1}", new object[] { e.FileName, e.ErrorMessage }); }
					if(patcher.HasDownloaded)
					{
						patcher.ClearDownloadMark();
						timeout_remained = UnityEngine.Time.unscaledTime + _TIME_OUT;
					}
				}
				foreach(var e in patcher.TakeErrors()) { Develop.LogErrorF("Patch error : Step = {0}, Message = {1}", new object[] { e.FileName, e.ErrorMessage }); }
			}
			foreach(var e in patcher.TakeErrors()) { Develop.LogErrorF("Patch error : File = {0}, Message = {1}", new object[] { e.FileName, e.ErrorMessage }); }
			// ReDownload takes precedence over failure, abort and completion; if none of them is
			// set, _status stays None and only EventFinish follows.
			if(patcher.IsReDownload)
			{
				Develop.LogError("Patch is ReDownload.");
				_status = PatchStatus.ReDownload;
			}
			else if(patcher.IsFailed)
			{
				Develop.LogError("Patch is Failed.");
				_status = PatchStatus.FailedWhenDownLoad;
			}
			else if(patcher.IsAborted)
			{
				Develop.LogError("Patch is Aborted.");
				_status = PatchStatus.FailedWhenDownLoad;
			}
			else if(patcher.IsCompleted)
			{
				_status = PatchStatus.Ok;
			}
		}

		/// <summary>
		/// The check and update handlers do nothing. The progress handler only refreshes
		/// last_update_time every 10 seconds, and the redownload handler calls Download again.
		/// </summary>
		public static void PatchWithoutUI(Action event_finish = null)
		{
			EventCheckUpdateResult += delegate (bool is_ok, int byte_count, string new_version) {
			};
			EventUpdateResult += delegate (bool is_ok) {
			};
			EventProcess += delegate (int recv_bytes, int total_bytes) {
				if ((DateTime.Now - last_update_time).TotalSeconds > 10)
				{
					last_update_time = DateTime.Now;
				}
			};
			EventReDownload += delegate () {
				UnityEngine.Debug.Log("----EventReDownload---");
				Download();
			};
			EventFinish += event_finish;
			Download();
		}
	}
}
