using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Norribex.Concurrent;
using UnityEngine;
using UnityEngine.Assertions;
using JetBrains.Annotations;
// ReSharper disable CheckNamespace

namespace Norribex
{
    /// <summary>
    /// Handle to a loaded bundle; the StreamRef refers to it weakly, so the stream is scheduled for
    /// closing once every caller has dropped its Bundle and it is finalized.
    /// </summary>
    public class Bundle
    {
        /** Filename Extension of Take Bundle */
        public const string ASSET_EXT = ".unity3d";

        /// <summary>
        /// Null until Initialize runs; it ends in "/" so relative paths can be appended directly.
        /// </summary>
        private static string _streaming_path;
        /// <summary>
        /// Before Initialize this returns the prefix marker itself instead of a real folder.
        /// </summary>
        public static string StreamingPath { get { return _streaming_path ?? _STREAMING_PATH_MARK; } }
        /// <summary>
        /// Returns null before Initialize. With _streaming_path "S/": "!Stream:a" gives "S/a",
        /// "S/a" is returned unchanged, and "a" gives "S/a".
        /// </summary>
        public static string RefineStreamingPath(string path)
        {
            if (_streaming_path == null)
                return null;
            if (path.StartsWith(_STREAMING_PATH_MARK))
                return _streaming_path + path.Substring(_STREAMING_PATH_MARK.Length);
            if (path.StartsWith(_streaming_path))
                return path;
            return _streaming_path + path;
        }
        private const string _STREAMING_PATH_MARK = "!Stream:";
        /** Stream が使用されなくなってから、しばらくの間( = _UNLOAD_LRU_TIME) 内存にキャッシュしておく。
         *  つまり、次に必要になった場合、非同期の新規ロードをしなくて済む。
         */
        private const float _UNLOAD_LRU_TIME = 5;
        /** False にしておけば、Unload 後も Object は残る。(使用中の Object は Texture にしろ何にしろ強制 Destroy される) */
        private const bool _UNLOAD_OBJECT_WHEN_UNLOAD = false;


        //---------------------------------------------------
        /** 真のパス → WWW
         */
        private static readonly Dictionary<string, StreamRef> _stream_map = new Dictionary<string, StreamRef>();
        /** 使用されなくなった WWW.
         */
        private static readonly ConcurrentQueue<StreamRef> _closed_stream = new ConcurrentQueue<StreamRef>();

        /// <summary>
        /// One shared wait object reused for every delay in the cleanup coroutine.
        /// </summary>
        private static readonly WaitForSeconds _wait_next_close_time = new WaitForSeconds(_UNLOAD_LRU_TIME);

        /// <summary>
        /// Stays null for a Bundle made by Open before initialization until BootLoad assigns a
        /// stream.
        /// </summary>
        private StreamRef _stream_ref;
        //---------------------------------------------------

        /** 初期化されていない段階で Open された物への情報
         */
        private static Dictionary<string, Bundle> _booting_bundle;

        /**
        * Static 変数「_destroying_coroutine」と GarbageCollector の兼ね合いにてエラーを発生させる事を回避する。
        * | 詳細 : 
        * |    Static 変数に「yield return new WaitForSeconds()」の戻り値等を Assignment すると
        * |    「wfw == MONO_NEW_MARK」と言うチェックの部分で参照エラー(ArgumentNullException)が発生し続け、
        * |    ゲームが動かなくなる。
        * |    ※正確な原因を調べず、一时回避を優先した。
        * | 課題 : なるべく「yield」を使わないような処理をすると。。。
        */

        private static Coroutine _destroying_coroutine;

        #region INITIALIZE ---------------------------------

        /// <summary>
        /// Initialization is judged only by whether the streaming path has been set.
        /// </summary>
        public static bool IsInitialized { get { return _streaming_path != null; } }

        /// <summary>
        /// Repeated calls keep the first path.
        /// </summary>
        internal static void Initialize()
        {
            if (_streaming_path != null)
                return;

            _streaming_path = Application.streamingAssetsPath + "/";
        }

        /// <summary>
        /// Calls compile only in editor builds. Renderers in inactive children are included, and
        /// shared materials are changed, so every user of a material gets the looked-up shader.
        /// </summary>
        [Conditional("UNITY_EDITOR")]
        public static void ReassignShader(GameObject entity)
        {
            var renderers = entity.GetComponentsInChildren<Renderer>(true);
            for (var i = 0; i < renderers.Length; i++)
            {
                var materials = renderers[i].sharedMaterials;
                foreach (var material in materials.Where(m => m != null && m.shader != null && !m.shader.isSupported))
                {
                    material.shader = Shader.Find(material.shader.name);
                }
            }
        }

        /// <summary>
        /// Calls to this method are compiled only when the NOT_USED symbol is defined.
        /// </summary>
        [Conditional("NOT_USED")]
        private static void Log(object message)
        {
        }

        #endregion

        // Use Open
        private Bundle() { }


        /// <summary>
        /// Must run after Initialize, since it resolves the prefix with _streaming_path. It gives
        /// every placeholder from Open its WWW and links both ways, then starts cleanup. Clearing
        /// _booting_bundle afterwards sends later Open calls down the initialized path. If nothing
        /// was opened early it returns at once, and Open starts the coroutine later.
        /// </summary>
        internal static void BootLoad()
        {
            if (_booting_bundle == null)
                return;
            foreach (var pair in _booting_bundle)
            {
                var path = pair.Key;
                var bdl = pair.Value;

                if (path.StartsWith(_STREAMING_PATH_MARK))
                    path = _streaming_path + path.Substring(_STREAMING_PATH_MARK.Length);
                var www = new WWW(path);
                if (!StringUtil.IsNullOrEmpty(www.error))
                {
                    Develop.LogError("[Bundle] Cannot find Take Bundle : " + path);
                }
                var strm = new StreamRef(www);
                bdl._stream_ref = strm;
                strm.BundleObject = bdl;
                _stream_map.Add(path, strm);
            }

            // Cleanup must not already be running, because it is started here only once.
            Assert.IsNull(_destroying_coroutine);
            _destroying_coroutine = Main.StartCoroutine(_DestroyClosedStream());

            _booting_bundle = null;
        }

        /// <summary>
        /// ASSET_EXT is always appended, so callers pass paths without it. "!Stream:ui/menu"
        /// becomes "!Stream:ui/menu.unity3d" and then the streaming path plus "ui/menu.unity3d".
        /// </summary>
        public static Bundle Open([NotNull] string /*Take*/ bundle_path)
        {
            bundle_path += ASSET_EXT;

            // Before initialization, repeated opens of one path return the same placeholder, and
            // the key is kept unresolved for BootLoad.
            if (!IsInitialized)
            {
                if (_booting_bundle == null)
                {
                    _booting_bundle = new Dictionary<string, Bundle>();
                }
                else
                {
                    Bundle cache;
                    if (_booting_bundle.TryGetValue(bundle_path, out cache))
                        return cache;
                }

                var bdl = new Bundle();
                _booting_bundle.Add(bundle_path, bdl);
                return bdl;
            }
            else
            {
                // Only the prefix is mapped here; plain relative paths are used as given, unlike
                // RefineStreamingPath.
                if (bundle_path.StartsWith(_STREAMING_PATH_MARK))
                    bundle_path = _streaming_path + bundle_path.Substring(_STREAMING_PATH_MARK.Length);
                StreamRef strm;
                // A stream whose Bundle was collected but not yet closed gets a fresh Bundle. The
                // cleanup coroutine then skips its queued entry because BundleObject is no longer
                // null.
                if (_stream_map.TryGetValue(bundle_path, out strm))
                {
                    Assert.IsNotNull(strm);
                    var bdl = strm.BundleObject;
                    if (bdl == null)
                    {
                        bdl = new Bundle { _stream_ref = strm };
                        strm.BundleObject = bdl;
                    }
                    return bdl;
                }


                // Constructing the WWW starts the download, so only errors present right away are
                // caught below.
                var stm = new WWW(bundle_path);

                if (!StringUtil.IsNullOrEmpty(stm.error))
                {
                    Develop.LogError("[Bundle] Cannot find Take Bundle : " + bundle_path);
                    return null;
                }

                strm = new StreamRef(stm);
                var bdl_ = new Bundle { _stream_ref = strm };
                strm.BundleObject = bdl_;

                _stream_map.Add(bundle_path, strm);

                // The coroutine stops itself once the map is empty, so this restarts it when
                // needed.
                if (_destroying_coroutine == null)
                {
                    _destroying_coroutine
                        = Main.StartCoroutine(_DestroyClosedStream());
                }
                return bdl_;
            }

        }
        /// <summary>
        /// Finalizers run on the GC's finalizer thread, so this only enqueues into a concurrent
        /// queue. Unloading happens later on the main thread in the coroutine.
        /// </summary>
        ~Bundle()
        {
            if (_stream_ref != null)
                _closed_stream.Enqueue(_stream_ref);
        }

        /// <summary>
        /// Waits, then keeps waiting while nothing is queued, and ends once the map is empty. It
        /// then snapshots the queue count and waits once more. At most that many entries are
        /// handled; anything queued later is left for the next round.
        /// </summary>
        private static System.Collections.IEnumerator _DestroyClosedStream()
        {
            // Bundle を破棄されたものを解除しに行く

            for (; ; )
            {
                // 解除は最大五秒に一度
                yield return _wait_next_close_time;

                // 本當に閉じたものがあるか
                while (_closed_stream.IsEmpty)
                {
                    // 未使用ならば。
                    if (_stream_map.Count > 0)
                        yield return _wait_next_close_time;
                    else
                    {
                        // Clearing the field lets the next Open start a new coroutine.
                        _destroying_coroutine = null;
                        yield break;
                    }
                }

                // 閉じる予定のリストを作る (-> WWW が生成された後に溜まったのは次回との認識)
                // ※ temp_closed に削除するものを追加しながら見て行くのだが、wait なしの場合はリストの数が減らない為、無限ループとなる。
                var closed_count = _closed_stream.Count;
                Assert.IsTrue(closed_count > 0);

                // This extra delay gives a short window in which Open can claim a finalized stream
                // again before it is closed.
                yield return _wait_next_close_time;

                StreamRef stream_ref;
                while (_closed_stream.TryDequeue(out stream_ref))
                {
                    // A stream claimed again by Open is dropped from the queue but stays in the
                    // map.
                    if (stream_ref.BundleObject == null)
                    {
                        // Close
                        var stream = stream_ref.Stream;
                        // Removal uses the WWW url, which relies on the url matching the path used
                        // as the map key.
                        _stream_map.Remove(stream.url);
                        // A stream that failed has no bundle to unload, so it is only disposed.
                        if (stream.error != null)
                        {
                            stream.Dispose();
                        }
                        else
                        {
                            if (!stream.isDone)
                            {
                                // Waits for a download still in progress to finish before its
                                // bundle is unloaded.
                                yield return stream;
                            }

                            if (stream.error == null)
                            {
                                Assert.IsNotNull(stream.assetBundle);
                                // The flag is false, so objects already loaded from the bundle
                                // stay alive after the unload.
                                stream.assetBundle.Unload(_UNLOAD_OBJECT_WHEN_UNLOAD);
                            }
                            stream.Dispose();
                        }
                    }

                    // Claimed-again entries count too, so at most the snapshot number is handled
                    // per round.
                    if (--closed_count <= 0)
                        break;
                }
            }
        }
        /// <summary>
        /// Placeholders without a stream yield an empty enumerator, so callers can always yield
        /// this.
        /// </summary>
        public IEnumerator YieldLoad()
        {
            return _stream_ref == null
                ? Enumerably.EmptyEnumerator()
                : _stream_ref.LoadYield()
                ;
        }

        /** WWW オブジェクトに「assetBundle」が含まれている場合、用意か即座に返して来る。
         *  含まれていない場合、Null を返してくる。
         *  loaded でなくとも(読み込み中等)null を返す事に注意して欲しい。
         *  State は見ていないので load エラーがあった場合の State 一覧は必要ない。
         */
        public AssetBundle LoadedBundle
        {
            get
            {
                if (_stream_ref == null)
                    return null;
                var x = _stream_ref.Stream;
                // Returns null both while loading and after a failure; Error tells them apart.
                return x.error == null && x.isDone
                    ? x.assetBundle
                    : null
                    ;
            }
        }

        /** エラー確認用関數。
         *  この関數以外のメソッドを使わず、この關數を呼び出し続け、エラーがあった場合に
         *  その原因を特定する為にある。つまり、エラーがあった場合、これ以外の値は信用出来ない。
         */
        public string Error { get { return _stream_ref == null ? "Not Opended" : _stream_ref.Stream.error; } }

        /// <summary>
        /// One per resolved path. It owns the WWW and refers to its Bundle only weakly, so the map
        /// never keeps a Bundle alive.
        /// </summary>
        private class StreamRef
        {
            [NotNull]
            public readonly WWW Stream;
            private WeakReference _bundle_ref;
            public StreamRef([NotNull] WWW stream)
            {
                Stream = stream;
            }

            // Bundle を Path から取得するのは WeakReference によって負荷が高い為、ObjectTable 等から参照している間は Close されないように
            // この WeakReference となる。

            public Bundle BundleObject
            {
                // A dead reference is cleared and reported as null, which the cleanup coroutine
                // treats as closable.
                get
                {
                    if (_bundle_ref == null)
                    {
                        return null;
                    }
                    else
                    {
                        if (!_bundle_ref.IsAlive)
                        {
                            _bundle_ref = null;
                            return null;
                        }
                        Bundle bnd = (Bundle)_bundle_ref.Target;
                        if (bnd != null)
                            return bnd;
                        _bundle_ref = null;
                        return null;
                    }
                }

                set
                {
                    // Attaching is allowed only when no live Bundle is attached, so each stream
                    // has at most one Bundle at a time.
                    Assert.IsTrue((_bundle_ref == null) || !_bundle_ref.IsAlive || (_bundle_ref.Target == null));
                    _bundle_ref = new WeakReference(value);
                }
            }
            // http://docs.unity3d.com/Documentation/ScriptReference/WWW-assetBundle.html

            public IEnumerator LoadYield()
            {
                // Ends at once if the download already finished or failed. Otherwise it yields the
                // WWW so Unity resumes it on completion, then logs a failure or an empty
                // assetBundle.
                Assert.IsNotNull(Stream);
                if (Stream.isDone || Stream.error != null)
                    yield break;
                yield return Stream;
                if (Stream.error != null)
                {
                    Develop.LogError("[Bundle] error while geting Bundle : " + Stream.url + " -> " + Stream.error);
                    yield break;
                }
                // Polls one frame at a time until the stream reports done.
                while (!Stream.isDone)
                    yield return null;
#pragma warning disable 168
                var bundle = Stream.assetBundle;
#pragma warning restore 168
                if (bundle == null)
                {
                    Develop.LogError("[Bundle] error - Cannot load. Maybe bundle file is corrupt. : " + Stream.url);
                    yield break;
                }
            }
        }
    }

    /// <summary>
    /// Min-heap stored in a list: index i has children 2i+1 and 2i+2, and the smallest item by
    /// CompareTo sits at index 0.
    /// </summary>
    public class PriorityQueue<T> where T : IComparable<T>
    {
        #region Data

        private readonly List<T> _data;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public PriorityQueue()
        {
            this._data = new List<T>();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Put an item into the PQ.
        /// </summary>
        /// <param name="item">item to put into the pq</param>
        public void Enqueue(T item)
        {

            // add the item to bottom of tree
            this._data.Add(item);
            // Sift-up. Enqueuing 2 into [1,5,3] puts it at index 3, swaps it with 5 at index 1,
            // then stops under 1, giving [1,2,3,5].
            int childindex = this._data.Count - 1;
            while (childindex > 0)
            {
                int parentindex = (childindex - 1) / 2;
                // swap with parent if child is smaller
                if (this._data[childindex].CompareTo(this._data[parentindex]) < 0)
                {
                    T tmp = this._data[childindex];
                    this._data[childindex] = this._data[parentindex];
                    this._data[parentindex] = tmp;
                }
                else
                {
                    break; // we're done
                }
                childindex = parentindex;
            }
            // note that we dont have to bubble past the root node
        }

        /// <summary>
        /// Get the next item from the queue
        /// </summary>
        /// <returns>Next object in the PQ</returns>
        public T Dequeue()
        {
            // assumes pq is not empty; up to calling code
            int lastpos = this._data.Count - 1; // last element in tree
            // Calling this on an empty queue throws from the list indexer. Otherwise the last item
            // moves to the root and sifts down; with one item, lastpos becomes -1 and the loop
            // ends at once.
            T frontItem = this._data[0];
            this._data[0] = this._data[lastpos];
            this._data.RemoveAt(lastpos);
            --lastpos;

            int parentindex = 0;
            for (; ; )
            {
                int childindex = parentindex * 2 + 1; // 0=>1,2 ; 1=>3,4 ; 2=>5,6
                if (childindex > lastpos)
                    break; // end of the tree

                int rightchild = childindex + 1;
                // Picks the smaller child; on a tie the left child is used.
                if (rightchild <= lastpos
                    && this._data[rightchild].CompareTo(this._data[childindex]) < 0) // right child exists && its smaller than left child
                    childindex = rightchild;

                if (this._data[parentindex].CompareTo(this._data[childindex]) > 0)// if child smaller than parent, swap
                {
                    T tmp = this._data[parentindex];
                    this._data[parentindex] = this._data[childindex];
                    this._data[childindex] = tmp;
                }
                else
                {
                    break; // all done
                }

                parentindex = childindex;
            }

            return frontItem;
        }

        /// <summary>
        /// Returns the next item on the queue without removing it
        /// </summary>
        /// <returns>The front item</returns>
        public T Peek()
        {
            // Throws on an empty queue, like Dequeue.
            T frontItem = this._data[0];
            return frontItem;

        }

        /// <summary>
        /// The number of items in the queue
        /// </summary>
        /// <returns>A number >=0</returns>
        public int Count()
        {
            return this._data.Count;
        }

        /// <summary>
        /// String representation of the queue
        /// </summary>
        public override string ToString()
        {
            string s = "";
            // Items appear in heap array order, not sorted order.
            for (int i = 0; i < this._data.Count; i++)
                s += this._data[i] + " ";
            s += "count = " + this._data.Count;
            return s;
        }

        /// <summary>
        /// For debugging - asserts that the tree fits the PQ paradigm
        /// </summary>
        public bool IsConsistent()
        {
            // is the heap property true for all data?
            if (this._data.Count == 0) return true;
            int li = this._data.Count - 1; // last index
            for (int pi = 0; pi < this._data.Count; pi++) // each parent index
            {
                int lci = 2 * pi + 1; // left child index
                int rci = 2 * pi + 2; // right child index

                // Every parent is checked against both of its children, so any heap violation is
                // caught.
                if (lci <= li && this._data[pi].CompareTo(this._data[lci]) > 0) return false; // if lc exists and it's greater than parent then bad.
                if (rci <= li && this._data[pi].CompareTo(this._data[rci]) > 0) return false; // check the right child too.
            }
            return true; // passed all checks
        } // IsConsistent
        #endregion
    }

    /// <summary>
    /// The index of an enum value is its position in the sequence Enum.GetValues returns.
    /// </summary>
    public static class Enumy
    {
        /** Enum 値を バリュー値から Index 値に変換する。
         */
        public static int ValueToIndex<T>(T value) where T : IFormattable, IConvertible, IComparable
        {
            var count = 0;
            foreach (T i in Enum.GetValues(typeof(T)).Cast<T>())
            {
                // With duplicate underlying values, the first matching position is returned.
                if (i.CompareTo(value) == 0)
                    return count;
                count++;
            }
            // Returns -1 for a value not found among the defined members.
            return -1;
        }


        /** Enum 値を index 値から Value 値に変換する。
         */
        public static bool IndexToValue<T>(int index, ref T value) where T : IFormattable, IConvertible, IComparable
        {
            foreach (T i in Enum.GetValues(typeof(T)).Cast<T>())
            {
                // Index 2 counts down 2, 1, 0 and matches the third value. A negative or too-large
                // index never matches, so false is returned and value is left unchanged.
                if (index-- == 0)
                {
                    value = i;
                    return true;
                }
            }
            return false;
        }
    }
}
