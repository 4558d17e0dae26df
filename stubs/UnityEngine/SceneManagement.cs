// Engine stand-in: scenes by name and build index. A load takes effect at the end of the frame:
// objects not kept across loads are destroyed and the active scene changes. Scenes themselves are
// not written; the host part builds the objects a scene would hold. See shared/ENGINE.md.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The build's scene order, as the build settings list it; a scene loaded by a
        /// name not listed is added at the end.</summary>
        public static readonly List<string> BuildScenes = new List<string>();

        private static Scene s_Active;
        private static string s_Pending;
        private static readonly List<AsyncOperation> s_Operations = new List<AsyncOperation>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return s_Active; }

        public static void LoadScene(string sceneName) { s_Pending = sceneName; }

        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex < BuildScenes.Count ? BuildScenes[sceneBuildIndex] : "#" + sceneBuildIndex); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            AsyncOperation op = new AsyncOperation();
            s_Operations.Add(op);
            return op;
        }

        internal static void Reset(string sceneName)
        {
            s_Pending = null;
            s_Operations.Clear();
            sceneLoaded = null;
            s_Active = Make(sceneName);
        }

        private static Scene Make(string sceneName)
        {
            if (!BuildScenes.Contains(sceneName)) BuildScenes.Add(sceneName);
            return new Scene { name = sceneName, buildIndex = BuildScenes.IndexOf(sceneName) };
        }

        internal static void FinishLoad()
        {
            if (s_Pending == null) return;
            string sceneName = s_Pending;
            s_Pending = null;
            EngineHost.DestroySceneObjects();
            s_Active = Make(sceneName);
            foreach (AsyncOperation op in s_Operations) op.isDone = true;
            s_Operations.Clear();
            sceneLoaded?.Invoke(s_Active, LoadSceneMode.Single);
        }
    }
}
