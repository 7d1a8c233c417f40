/*
 * Plays videos through a double-buffered pair of VideoPlayer quads taken from a lazily
 * instantiated prefab. One player loads the next clip while parked at z -100, and the other is the
 * visible current player. When loading finishes, the two swap roles. The new current player starts
 * playing and moves to z 2.2, and the other is stopped and parked. Stop tears the whole view down,
 * and the next play request instantiates it again.
 */
using UnityEngine;
using UnityEngine.Video;

namespace Framework {
    public class MoviePlayerControl
    {
        /// <summary>
        /// The constructor is private, so this is the only instance and all callers share its
        /// players and callback.
        /// </summary>
        public static readonly MoviePlayerControl Instance = new MoviePlayerControl();

        private GameObject _video_view;

        /// <summary>
        /// Holds whichever player is loading the next clip; the two player fields trade values on
        /// every completed prepare.
        /// </summary>
        private VideoPlayer _video_player_prepare;  
        private VideoPlayer _current_video_player;

        /// <summary>
        /// Only one pending callback is kept, so a second request before the first finishes
        /// replaces it.
        /// </summary>
        private System.Action _preparecallback;

        private MoviePlayerControl() { }

        private void _Initialize()
        {
            // Unity reports a destroyed object as null here, so a view removed by Stop is rebuilt
            // on the next request.
            if (_video_view == null)
            {
                Object pre_view = AssetManager.LoadSync("UI_prefab/VideoView.prefab", null, false, true);
                _video_view = Object.Instantiate(pre_view) as GameObject;
                var trans_video_view = _video_view;
                if (trans_video_view != null)
                {
                    trans_video_view.transform.localPosition = Vector3.zero;
                    trans_video_view.transform.localScale = Vector3.one;
                    trans_video_view.transform.localRotation = Quaternion.identity;
                }

                if (_video_view != null)
                {
                    var main_camera = _video_view.transform.Find("MainCamera").gameObject;
                    var quad = _video_view.transform.Find("Quad").gameObject;
                    quad.transform.localPosition = new Vector3(0f, 0f, -100f);
                    _video_player_prepare = quad.GetComponent<VideoPlayer>();

                    var quad_prepare = _video_view.transform.Find("QuadPrepare").gameObject;
                    quad_prepare.transform.localPosition = new Vector3(0f, 0f, -100f);
                    _current_video_player = quad_prepare.GetComponent<VideoPlayer>();
                }
            }
        }

        public void PlayForPrepared(string name, System.Action callback, bool play_now = false, float delay_time = 1f)
        {
            IsPrepared(name, callback, play_now, delay_time);
        }


        public void IsPrepared(string name, System.Action callback, bool play_now, float delay_time)
        {
            _Initialize();

            // The URL is the archive assets prefix from GetPath joined directly with name, so name
            // is a path relative to that folder.
            _video_player_prepare.url = GetPath() + name;
            _video_player_prepare.Prepare();

            _preparecallback = callback;
            // Removing the handler before adding it keeps a repeated request on the same player
            // from firing _PrepareComplete twice.
            _video_player_prepare.prepareCompleted -= _PrepareComplete;
            _video_player_prepare.prepareCompleted += _PrepareComplete;
        }

        private void _PrepareComplete(VideoPlayer source)
        {
            // Swaps the two references so the freshly loaded player becomes current.
            VideoPlayer temp = _current_video_player;
            _current_video_player = _video_player_prepare;
            _video_player_prepare = temp;

            _current_video_player.Play();

            _current_video_player.transform.localPosition = new Vector3(0f, 0f, 2.2f);
            _video_player_prepare.transform.localPosition = new Vector3(0f, 0f, -100f);
            _video_player_prepare.Stop();

            if (_preparecallback != null)
            {
                _preparecallback();
            }
        }

        

        public void Stop()
        {
            // Both players are checked because Stop may run before any request has created them.
            if (_current_video_player != null) { _current_video_player.Stop(); }
            if (_video_player_prepare != null) { _video_player_prepare.Stop(); }

            Develop.LogError("Stop");

            if (_video_view != null)
            {
                Develop.LogError("Delete _video_view");
                Object.DestroyImmediate(_video_view);
            }
        }

        public void SetLoop(bool is_loop)   
        {
            if (_current_video_player != null) { _current_video_player.isLooping = is_loop; }       
        }

        public void AddLoopReachedCallback(VideoPlayer.EventHandler callback)
        {
            // The handler is attached only to the player that is current now, so it stays on that
            // player after a later swap.
            if (_current_video_player != null) { _current_video_player.loopPointReached += callback; }
        }

        public void RemoveLoopReachedCallback(VideoPlayer.EventHandler callback)
        {
            if (_current_video_player != null) { _current_video_player.loopPointReached -= callback; }
        }

        public static string GetPath()
        {
            return "jar:file://" + Application.dataPath + "!/assets/";
        }
    }
}
