/*
 * Copies Unity log messages into a text file under the persistent data path. Initialize must run
 * before anything is written. It prepares the log and history folders, moves the previous log.txt
 * into history under a timestamped name, opens a new writer and subscribes the threaded callback.
 * That callback can run on any thread, so writes share a lock and each entry is flushed
 * immediately.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Assertions;

namespace Norribex
{
	public static class Log
	{
		private static StreamWriter _log_stream;
		private static readonly object _log_lock = new object();
        
		public static bool IsLogEnabled{ get; private set; }
		public static string BaseDirectory{ get; private set; }
		public static string HistroyDirectory{ get{ return BaseDirectory + "histroy/"; } }
		public static string CurrentLogFilePath{ get; private set; }
		public static string RencentLogFilePath{ get; private set; }
        
		public static void Initialize(bool is_log_enabled)
		{
			// A second call while a writer is open trips this assertion, which keeps the callback
			// from being subscribed twice.
			Assert.IsNull(_log_stream);

			IsLogEnabled = is_log_enabled;
			// When logging is disabled, the paths are cleared and no callback is registered, so
			// nothing is written.
			if(!is_log_enabled)
			{
				BaseDirectory = null;
				CurrentLogFilePath = null;
				RencentLogFilePath = null;
			}
			else
			{
				BaseDirectory = PathUtil.SeperatorToSlashAndAppend(SystemPath.PersistentDataPath) + "log/";

				if(!Directory.Exists(BaseDirectory))
				    Directory.CreateDirectory(BaseDirectory);
                
				var histroy_path = HistroyDirectory;
				if(!Directory.Exists(histroy_path))
				    Directory.CreateDirectory(histroy_path);
                
				// 前回のログファイルは履歴フォルダへ「log_ + 更新日時 + .txt」でリネーム
				var recent_log_info = new FileInfo(BaseDirectory + "log.txt");
				if(recent_log_info.Exists)
				{
					// The format {1,2:00} pads each part to two digits, so month 3 and second 9
					// appear as 03 and 09.
					var write_time = recent_log_info.LastWriteTime;
                    
					// log_yyyymmdd_hhmmss.txt
					RencentLogFilePath =
						histroy_path + string.Format("log_{0}{1,2:00}{2,2:00}_{3,2:00}{4,2:00}{5,2:00}.txt",
						                             write_time.Year,
						                             write_time.Month,
						                             write_time.Day,
						                             write_time.Hour,
						                             write_time.Minute,
						                             write_time.Second);
					// MoveTo does not overwrite, so it throws if an archive with the same
					// second-resolution name already exists.
					recent_log_info.MoveTo(RencentLogFilePath);
				}
				else
				{
					RencentLogFilePath = null;
				}
                
				// 新しいログファイルを生成
				CurrentLogFilePath = BaseDirectory + "log.txt";
				// CreateText creates or truncates log.txt, and because the old file was moved
				// above, the new file starts empty.
				_log_stream = File.CreateText(CurrentLogFilePath);
				// Subscribing last means the callback is never registered before the stream
				// exists.
				Application.logMessageReceivedThreaded += _LogCallbackThreaded;
			}
		}

		// Log操作(別スレッド)
		#pragma warning disable 0618
		private static void _LogCallbackThreaded(string condition, string stack_trace, LogType type)
		{
			// stack_traceから一行目を削る
			var line = stack_trace.IndexOf('\n');
			// The check line > 0 leaves the trace unchanged when there is no newline (-1) or when
			// the text starts with one (0).
			if(line > 0)
			{
				stack_trace = stack_trace.Substring(line + 1);
			}

			// Callbacks can arrive from several threads at once, and the lock keeps each entry's
			// header and stack lines together in the file.
			lock(_log_lock)
			{
				_log_stream.Write("[" + type + "] " + condition + Environment.NewLine);

				var stack_lines = stack_trace.Split('\n');
				foreach(var stack_line in stack_lines)
				{
					// Splitting on '\n' leaves an empty piece after a trailing newline, and such
					// pieces are skipped.
					if(StringUtil.IsNullOrEmpty(stack_line)) continue;
					_log_stream.Write("\t" + stack_line + Environment.NewLine);
				}

				// Flushing after each entry keeps the file current even if the process ends
				// without closing the stream.
				_log_stream.Flush();
			}
		}
		#pragma warning restore 0618
 	}
}
