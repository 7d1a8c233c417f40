/*
 * Keeps an ordered queue of files to fetch into a target directory and leaves the actual fetching
 * to subclasses through StartDownload, DoPause and DoResume. AddFile, Run and Resume wake the
 * subclass only when it is running, unpaused and sleeping. The subclass shown advances FileIndex
 * and sets IsSleeping once the queue is drained, which together with EndAdd makes IsDone true.
 * SetupFileName maps each queue position to an optional local name, and AppendError collects
 * errors tagged with that name until TakeErrors hands them out. Zip extraction runs on a worker
 * thread, and CheckUnZipComplete must be polled to report progress, join the thread and fire the
 * completion callback.
 */
namespace Framework
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Threading;

	using Norribex;

	public abstract class Downloader : IDisposable {

		/// <summary>
		/// Raised by the subclass after each queue entry is processed, whether it failed or
		/// succeeded, so handlers can read FileIndex and FileCount.
		/// </summary>
		public Action<Downloader> OnSingleDownload;
		/// <summary>
		/// Download queue in processing order; entries before FileIndex have already been handled.
		/// </summary>
		protected readonly List<string> files = new List<string>();
		protected readonly string server_url;
		protected readonly string target_path;
		/// <summary>
		/// Renames in queue order. _rename_file_index is the queue position of the next pending
		/// rename, or -1 when none is pending, and _rename_index is that rename's slot in this
		/// list.
		/// </summary>
		private readonly List<Rename> _rename_files = new List<Rename>();
		private int _rename_file_index = -1;
		private int _rename_index;

		/// <summary>
		/// Created on the first error and reset to null by TakeErrors.
		/// </summary>
		private List<DeployError> _errors;
		private Thread _unzip_thread;
		/// <summary>
		/// Set just before the worker starts and cleared in its finally block; CheckUnZipComplete
		/// reads it under the lock.
		/// </summary>
		private bool isUnziping = false;
		/// <summary>
		/// Entries seen so far and total entries, both reported as unzip progress.
		/// </summary>
		int _unzip_count=0;
		int _total_count = 0;
		/// <summary>
		/// Completion callback for the current extraction, invoked once by CheckUnZipComplete.
		/// </summary>
		Action callback = null;
		

		public abstract int FileSize { get; }
		public abstract int FileReceived { get; }

		protected Downloader(string target_path) {
			this.target_path = PathUtil.SeperatorToSlashAndAppend(target_path);
			// Starts asleep, so that Run, or the first AddFile after Run, is what starts the
			// download.
			this.IsSleeping = true;
		}
		public bool IsAddingEnded { get; private set; }
		public bool IsRunning { get; private set; }
		public bool IsPaused { get; private set; }
		public string CurrentFile { get; set; }

		public int FileCount { get { return this.files.Count; } }
		public int FileIndex { get; protected set; }
		/// <summary>
		/// When every earlier entry has been processed (FileIndex &gt;= FileCount), the queue and
		/// rename state are reset so the new file becomes index 0; otherwise the file is simply
		/// appended.
		/// </summary>
		public void ClearAndAddFile(string file_name) {
			if(this.FileIndex >= this.FileCount) {
				this.files.Clear();
				this._rename_files.Clear();
				this._rename_file_index = -1;
				this._rename_index = 0;
				this.FileIndex = 0;
			}
			this.files.Add(file_name);
			// Only a running, unpaused downloader that has gone idle is restarted; a busy one
			// reaches the new entry on its own.
			if(this.IsSleeping && this.IsRunning && !this.IsPaused) {
				this.IsSleeping = false;
				this.StartDownload();
			}
		}

		public void AddFile(string file_name) {
			this.files.Add(file_name);
			if(this.IsSleeping && this.IsRunning && !this.IsPaused) {
				this.IsSleeping = false;
				this.StartDownload();
			}
		}
		/// <summary>
		/// Example: after AddFile("a") and then AddFile("b", "b2"), the rename records Index 1, and
		/// _rename_file_index becomes 1 unless an earlier rename is still pending.
		/// </summary>
		public void AddFile(string server_name, string local_name) {
			if(this._rename_file_index < 0) {
				this._rename_file_index = this.files.Count;
			}
			this._rename_files.Add(new Rename { Index = this.files.Count, NewName = local_name });
			this.files.Add(server_name);
			if(this.IsSleeping && this.IsRunning && !this.IsPaused) {
				this.IsSleeping = false;
				this.StartDownload();
			}
		}
		public void EndAdd() { this.IsAddingEnded = true; }

		/// <summary>
		/// Repeat calls do nothing. With an empty queue the downloader stays asleep until AddFile
		/// wakes it.
		/// </summary>
		public void Run() {
			if(this.IsRunning) { return; }
			this.IsRunning = true;
			if(!Directory.Exists(this.target_path)) { Directory.CreateDirectory(this.target_path); }
			if(!this.IsPaused && this.files.Count > 0) {
				this.IsSleeping = false;
				this.StartDownload();
			}
		}
		public void Pause() {
			if(this.IsPaused) { return; }
			this.IsPaused = true;
			// The subclass hook runs only while unprocessed entries remain.
			if(this.FileIndex < this.FileCount) { DoPause(); }
		}
		public void Resume() {
			if(!this.IsPaused) { return; }
			this.IsPaused = false;
			if(this.FileIndex < this.FileCount) { DoResume(); }
		}

		protected abstract void StartDownload();
		protected abstract void DoPause();
		protected abstract void DoResume();

		/// <summary>
		/// True once EndAdd has been called and the subclass has gone idle.
		/// </summary>
		public bool IsDone { get { return this.IsAddingEnded && this.IsSleeping; } }

		public bool IsSleeping { get; set; }
		/// <summary>
		/// Stays true after the worker finishes, until CheckUnZipComplete joins the thread and
		/// clears the field.
		/// </summary>
		public bool IsUnZipping { get { return this._unzip_thread != null; } }

		public abstract void Dispose();

		/// <summary>
		/// Takes the rename's local name when this position has one, otherwise the queued name, and
		/// then moves to the next rename. Example: with renames at positions 1 and 2,
		/// _rename_file_index becomes 2 after position 1 and -1 after position 2.
		/// </summary>
		protected void SetupFileName() {
			string file = this.files[this.FileIndex];
			if(this.FileIndex == this._rename_file_index) {
				this.CurrentFile = this._rename_files[this._rename_index].NewName;
				this._rename_file_index = ++this._rename_index >= this._rename_files.Count ? -1 : this._rename_files[this._rename_index].Index;
			} else {
				this.CurrentFile = file;
			}
		}

		/// <summary>
		/// Returns the errors gathered since the previous call and drops them, so each error is
		/// handed out once.
		/// </summary>
		public IEnumerable<DeployError> TakeErrors() {
			var result = this._errors.EmptyIfNull();
			this._errors = null;
			return result;
		}

		protected void AppendError(string error_message) {
			if(this._errors == null) {
				this._errors = new List<DeployError>();
			}
			this._errors.Add(new DeployError { FileName = this.CurrentFile, ErrorMessage = error_message });
		}

		/// <summary>
		/// Steps back one rename so that SetupFileName yields the same local name again when that
		/// position is reprocessed. Has no effect before any rename has been used.
		/// </summary>
		protected void BackRename() {
			if(this._rename_index <= 0) { return; }
			--this._rename_index;
			this._rename_file_index = this._rename_files[this._rename_index].Index;
		}
		/// <summary>
		/// Counts the entries in a first pass for progress, then reopens the file for the threaded
		/// pass. The wrapped callback closes that stream before calling the caller's callback from
		/// CheckUnZipComplete.
		/// </summary>
		public void UnZip(string source_file_path, string directory, bool is_overwrite, Action callback = null)
		{ 
			if(File.Exists (source_file_path) == false) {
				global::Develop.LogError("Unzip source file is not exist. : " + source_file_path);
				return;
			}
			_unzip_count = 0;
			this._total_count = GetTotalUnZip(source_file_path);
			FileStream source_stream = new FileStream (source_file_path, FileMode.Open, FileAccess.Read);
			UnZip (source_stream, directory, is_overwrite, () => {
				source_stream.Close();
				if(callback != null)
					callback();
			});
		}

		/// <summary>
		/// Reads every entry header once to count them; errors are recorded and rethrown, and the
		/// file is closed in either case.
		/// </summary>
		int GetTotalUnZip(string source_file_path){
			int total_count = 0;
			FileStream source_stream = null;
			try { 
				source_stream = new FileStream (source_file_path, FileMode.Open, FileAccess.Read);
				ICSharpCode.SharpZipLib.Zip.ZipInputStream zip_stream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(source_stream);
				ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry;
				while ((zipEntry = zip_stream.GetNextEntry()) != null)  
				{ 
					total_count++;
				} 
			} catch (Exception ex) {
				this.AppendError(ex.Message);
				throw ex; 
			} finally {
				if (source_stream != null) {
					source_stream.Close();
				}
			}
			return total_count;
		}
		/// <summary>
		/// Starts extraction on a worker thread and returns at once, so the caller must poll
		/// CheckUnZipComplete. An empty directory means the current directory, and a trailing slash
		/// is added so entry paths can be concatenated.
		/// </summary>
		public void UnZip(Stream input_stream, string directory, bool is_overwrite, Action callback = null)
		{ 
			lock(this)
			{
				UnityEngine.Debug.LogFormat("写文件：{0}", directory);
				if (directory == string.Empty)
				{
					directory = Directory.GetCurrentDirectory();
				}
				if (!directory.EndsWith("/"))
				{
					directory += "/";
				}
				this.callback = callback;
				_unzip_thread = new Thread(() =>
				{
					ICSharpCode.SharpZipLib.Zip.ZipInputStream zip_stream = null;
					try
					{
						zip_stream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(input_stream);
						ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry;
						while ((zipEntry = zip_stream.GetNextEntry()) != null)
						{
							// Counted before any skip, so skipped entries still advance the
							// progress.
							_unzip_count++;
							string dir_path = string.Empty;
							string file_full_path = string.Empty;
							file_full_path = zipEntry.Name;
							if (file_full_path != string.Empty)
							{
								dir_path = System.IO.Path.GetDirectoryName(file_full_path) + "/";
							}
							string file_name = Path.GetFileName(file_full_path);
							// Entries named del are never written.
							if (file_name == "del") { continue; }
							// Entries whose resolved path leaves directory are recorded as errors
							// and skipped.
							if (!IsInsideDirectory(directory, directory + dir_path + file_name)) {
								this.AppendError("Invalid zip entry path : " + file_full_path);
								continue;
							}
							Directory.CreateDirectory (directory + dir_path);
							// Directory entries have an empty file name and only create folders.
							if (file_name != string.Empty)
							{
								// Writes when the file is missing, or when it exists and
								// is_overwrite is set.
								if (File.Exists(directory + dir_path + file_name) && is_overwrite || !File.Exists(directory + dir_path + file_name)) {
									using (FileStream stream = File.Create(directory + dir_path + file_name)) {
										int size = 2048;
										byte[] bufs = new byte[2048];
										while (true) {
											size = zip_stream.Read (bufs, 0, bufs.Length);
											if (size > 0) {
												stream.Write (bufs, 0, size);
											} else {
												break;
											} 
										}
										stream.Close ();
									}
								}
							}
						}
						
					}
					catch (Exception e)
					{
						// A failure ends extraction of the remaining entries; files already
						// written stay on disk.
						Develop.LogException(e);
						this.AppendError (e.Message);
					}
					finally
					{
						if (zip_stream != null) {
							zip_stream.Close ();
						}
						this.isUnziping = false;
					} 
				});
				// Set before Start so the worker's finally block cannot clear the flag before it
				// has been set.
				isUnziping = true;
				_unzip_thread.Start();
			}
		}

		/// <summary>
		/// Poll until the callback fires. While the worker runs, this reports progress through
		/// Patch.showUnZip; afterwards it joins the thread, clears it so IsUnZipping turns false,
		/// and invokes the stored callback once.
		/// </summary>
		public void CheckUnZipComplete()
		{ 
			lock(this)
			{
				if(isUnziping){
					Patch.showUnZip (_unzip_count,this._total_count);
				}else{
					if (this._unzip_thread != null)
					{
						this._unzip_thread.Join();
						this._unzip_thread = null;
					}

					if(this.callback != null)
					{  
						this.callback();
						this.callback = null;
					} 
				}

			}

		}

		/// <summary>
		/// Resolves both paths and ends each with exactly one separator before the prefix test, so
		/// "/data/patch/a" counts as inside "/data/patch" while "/data/patch2/a" does not.
		/// </summary>
		private static bool IsInsideDirectory(string directory, string path)
		{
			string base_path = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string full_path = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return full_path.StartsWith(base_path, StringComparison.Ordinal);
		}

		/// <summary>
		/// Reads a whole file into memory. A failed read logs and returns null, but an exception
		/// while opening the file reaches the caller.
		/// </summary>
		protected byte[] GetFileData(string file_url) 
		{
			FileStream file_stream = new FileStream (file_url, FileMode.Open, FileAccess.Read);
			try {
				int len = (int)file_stream.Length;
				byte[] data = new byte[len];
				file_stream.Read (data, 0, (int)file_stream.Length);
				return data;
			} catch (Exception) {
				Develop.LogError (file_url+ "读取失败");
				return null;
			} finally {
				file_stream.Close ();
			}
		 
		}

		/// <summary>
		/// Index is the position in files; NewName is the value CurrentFile takes for that
		/// position.
		/// </summary>
		private struct Rename {
			public int Index;
			public string NewName;
		}
	}
}
