/*
 * Implements Downloader with one WWW request at a time, driven by a coroutine started on Main.
 * Each queued entry is requested, its bytes are unzipped into target_path with overwrite, and then
 * the next entry follows. Pausing only stops the chain between entries, and Dispose ends it by
 * dropping the request.
 */
namespace Framework
{
	using System;
	using System.Collections;
	using System.IO;

	using UnityEngine;

	using Norribex;

	public class Downloader_WWW : Downloader
	{
		public Downloader_WWW(string local_path) : base(local_path) { }

		private WWW _www;
		private IEnumerator _download_coroutine;
		
		public override void Dispose() {
			if(this._www == null) { return; }	
			this._www.Dispose();
			this._www = null;
		}

		public override int FileSize { get {return this._www == null ? 0 : this._www.size; } }
		public override int FileReceived { get { return this._www == null ? 0 : this._www.bytesDownloaded; } }

		/// <summary>
		/// The request in flight keeps running; _EnumerateDownload checks IsPaused only after
		/// finishing an entry.
		/// </summary>
		protected override void DoPause() { }
		/// <summary>
		/// Restarts from FileIndex only if the coroutine has already stopped.
		/// </summary>
		protected override void DoResume() {
			if(this._download_coroutine != null) { return; }
			this.StartDownload();
		}
		protected override void StartDownload() {
			if(!Application.isPlaying) { return; }
			this._download_coroutine = this._EnumerateDownload();
			Main.StartCoroutine(this._download_coroutine);
		}

		private IEnumerator _EnumerateDownload() {
			
			try {
				this._www = new WWW(this.files[this.FileIndex]);
			} catch (Exception e) {
				this.AppendError(e.Message);
				this._download_coroutine = null;
				yield break;
			}
			while(this._www != null) {
				// Sets CurrentFile so errors for this entry carry its local name.
				this.SetupFileName();
				if(this._www.error != null) {
					this.AppendError(this._www.error);
				} else {
					while(true) {
						yield return this._www;
						if(this._www == null) { break; }
						if(this._www.error != null) {
							this.AppendError(this._www.error);
							break;
						} else if(this._www.isDone) {
							// Extraction runs on a worker thread, and this loop moves on without
							// waiting for it.
							this.UnZip(new MemoryStream(this._www.bytes), target_path, true);
							break;
						}
					}
				}
				++this.FileIndex;
				if(this.OnSingleDownload != null) {
					this.OnSingleDownload(this);
				}

				// The queue is drained: sleeping again lets AddFile restart the chain and lets
				// IsDone become true.
				if(this.FileIndex >= this.FileCount) {
					this.IsSleeping = true;
					break;
				}
				// When paused or disposed, the coroutine ends, and DoResume later restarts it at
				// the next entry.
				if(this.IsPaused || this._www == null) { break; }
				try {
					Debug.Log("download "+this.files[this.FileIndex]);
					this._www = new WWW(this.files[this.FileIndex]);
				} catch (Exception e) {
					this.AppendError(e.Message);
					this._download_coroutine = null;
					yield break;
				}
			}
			this._download_coroutine = null;
		}
	}
}
