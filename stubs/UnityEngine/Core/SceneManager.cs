// Stand-in for UnityEngine.SceneManagement (Unity engine): scenes are named, empty roots of the stand-in object tree; nothing is read from scene files.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    [Flags]
    public enum UnloadSceneOptions
    {
        None = 0
    }

    internal sealed class SceneData
    {
        public int handle;
        public string name;
        public int buildIndex;
        public bool isLoaded;
        public readonly List<GameObject> roots = new List<GameObject>();
    }

    public struct Scene : IEquatable<Scene>
    {
        readonly int m_Handle;

        internal Scene(int handle)
        {
            m_Handle = handle;
        }

        internal SceneData Data
        {
            get { return SceneManager.Find(m_Handle); }
        }

        public bool IsValid()
        {
            return Data != null;
        }

        public string name
        {
            get { var d = Data; return d == null ? null : d.name; }
        }

        public string path
        {
            get { var d = Data; return d == null ? null : (d.buildIndex < 0 ? "" : "Assets/" + d.name + ".unity"); }
        }

        public bool isLoaded
        {
            get { var d = Data; return d != null && d.isLoaded; }
        }

        public GameObject[] GetRootGameObjects()
        {
            var d = Data;
            return d == null ? new GameObject[0] : d.roots.ToArray();
        }

        public bool Equals(Scene other)
        {
            return m_Handle == other.m_Handle;
        }

        public override bool Equals(object other)
        {
            return other is Scene && Equals((Scene)other);
        }

        public override int GetHashCode()
        {
            return m_Handle;
        }
    }

    public static class SceneManager
    {
        static int s_NextHandle;
        static readonly List<SceneData> s_Loaded = new List<SceneData>();
        static readonly List<string> s_BuildNames = new List<string>();
        static SceneData s_Active;
        static SceneData s_DontDestroy;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        static SceneManager()
        {
            ResetScenes();
        }

        internal static void ResetScenes()
        {
            s_Loaded.Clear();
            s_BuildNames.Clear();
            s_BuildNames.Add("Main");
            s_Active = NewScene("Main");
            s_Loaded.Add(s_Active);
            s_DontDestroy = new SceneData { handle = ++s_NextHandle, name = "DontDestroyOnLoad", buildIndex = -1, isLoaded = true };
        }

        static SceneData NewScene(string name)
        {
            int index = s_BuildNames.IndexOf(name);
            if (index < 0)
            {
                s_BuildNames.Add(name);
                index = s_BuildNames.Count - 1;
            }
            return new SceneData { handle = ++s_NextHandle, name = name, buildIndex = index, isLoaded = true };
        }

        internal static SceneData Find(int handle)
        {
            if (handle == 0)
                return null;
            if (s_DontDestroy.handle == handle)
                return s_DontDestroy;
            foreach (var s in s_Loaded)
            {
                if (s.handle == handle)
                    return s;
            }
            return null;
        }

        internal static SceneData ActiveSceneData
        {
            get { return s_Active; }
        }

        internal static void MoveToDontDestroyOnLoad(GameObject go)
        {
            if (go.m_Scene == s_DontDestroy || go.m_IsTemplate)
                return;
            go.transform.Detach();
            s_DontDestroy.roots.Add(go);
            SetScene(go, s_DontDestroy);
        }

        static void SetScene(GameObject go, SceneData scene)
        {
            go.m_Scene = scene;
            foreach (var child in go.transform.m_Children)
                SetScene(child.m_GameObject, scene);
        }

        internal static List<GameObject> AllRoots()
        {
            var list = new List<GameObject>();
            foreach (var s in s_Loaded)
                list.AddRange(s.roots);
            list.AddRange(s_DontDestroy.roots);
            return list;
        }

        // Every object of the loaded scenes, depth first, as a snapshot.
        internal static List<GameObject> AllGameObjects()
        {
            var list = new List<GameObject>();
            foreach (var root in AllRoots())
                AddTree(root, list);
            return list;
        }

        static void AddTree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (var child in go.transform.m_Children)
                AddTree(child.m_GameObject, list);
        }

        public static int sceneCount
        {
            get { return s_Loaded.Count; }
        }

        public static int sceneCountInBuildSettings
        {
            get { return s_BuildNames.Count; }
        }

        public static Scene GetActiveScene()
        {
            return new Scene(s_Active.handle);
        }

        public static Scene GetSceneAt(int index)
        {
            if (index < 0 || index >= s_Loaded.Count)
                throw new ArgumentException("Invalid scene index: " + index);
            return new Scene(s_Loaded[index].handle);
        }

        public static Scene GetSceneByName(string name)
        {
            foreach (var s in s_Loaded)
            {
                if (s.name == name || "Assets/" + s.name + ".unity" == name)
                    return new Scene(s.handle);
            }
            return default(Scene);
        }

        public static Scene GetSceneByBuildIndex(int buildIndex)
        {
            foreach (var s in s_Loaded)
            {
                if (s.buildIndex == buildIndex)
                    return new Scene(s.handle);
            }
            return default(Scene);
        }

        static string NameOfPath(string sceneName)
        {
            var name = sceneName.Replace('\\', '/');
            int slash = name.LastIndexOf('/');
            if (slash >= 0)
                name = name.Substring(slash + 1);
            if (name.EndsWith(".unity", StringComparison.OrdinalIgnoreCase))
                name = name.Substring(0, name.Length - 6);
            return name;
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            DoLoad(NameOfPath(sceneName), mode);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            return LoadLater(NameOfPath(sceneName), mode);
        }

        static AsyncOperation LoadLater(string name, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            Action step = null;
            step = () =>
            {
                if (!op.allowSceneActivation)
                {
                    EngineLoop.Defer(step);
                    return;
                }
                DoLoad(name, mode);
                op.Complete();
            };
            EngineLoop.Defer(step);
            return op;
        }

        static void DoLoad(string name, LoadSceneMode mode)
        {
            var data = NewScene(name);
            var old = s_Active;
            var previous = s_Loaded.ToArray();
            s_Loaded.Add(data);
            if (mode == LoadSceneMode.Single)
            {
                s_Active = data;
                foreach (var s in previous)
                    Unload(s);
                if (activeSceneChanged != null)
                    activeSceneChanged(new Scene(old.handle), new Scene(data.handle));
            }
            if (sceneLoaded != null)
                sceneLoaded(new Scene(data.handle), mode);
        }

        static void Unload(SceneData scene)
        {
            foreach (var root in scene.roots.ToArray())
                EngineLoop.DestroyNow(root);
            scene.isLoaded = false;
            s_Loaded.Remove(scene);
            if (sceneUnloaded != null)
                sceneUnloaded(new Scene(scene.handle));
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            return UnloadSceneAsync(scene, UnloadSceneOptions.None);
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene, UnloadSceneOptions options)
        {
            var data = scene.Data;
            if (data == null || data == s_DontDestroy || !s_Loaded.Contains(data))
                throw new ArgumentException("Scene to unload is invalid");
            if (s_Loaded.Count == 1)
            {
                Debug.LogWarning("Unloading the last loaded scene " + data.name + ", is not supported. Please use SceneManager.LoadScene()/EditorSceneManager.OpenScene() to switch to another scene.");
                return null;
            }
            var op = new AsyncOperation();
            EngineLoop.Defer(() =>
            {
                if (s_Loaded.Contains(data))
                {
                    Unload(data);
                    if (s_Active == data)
                    {
                        s_Active = s_Loaded[0];
                        if (activeSceneChanged != null)
                            activeSceneChanged(new Scene(data.handle), new Scene(s_Active.handle));
                    }
                }
                op.Complete();
            });
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            return UnloadSceneAsync(GetSceneByName(NameOfPath(sceneName)));
        }

        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex)
        {
            return UnloadSceneAsync(GetSceneByBuildIndex(sceneBuildIndex));
        }
    }
}
