// Stand-in for the Unity engine, which no registry serves: the scenes of the build. The player
// registers each scene with the code that creates its objects; a load takes effect at the start
// of the next frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
        internal Action create;

        public GameObject[] GetRootGameObjects()
        {
            return Engine.objects.Where(go => go.transform.parent == null).ToArray();
        }
    }

    public static class SceneManager
    {
        static List<Scene> scenes = new List<Scene>();
        internal static Scene active;
        internal static Scene? next;

        /// <summary>
        /// Scenes in the build take the next build index; the others are started by name.
        /// </summary>
        public static void Register(string name, Action create, bool inBuild = true)
        {
            scenes.Add(new Scene { name = name, buildIndex = inBuild ? scenes.Count : -1, create = create });
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            next = scenes.First(scene => scene.buildIndex == sceneBuildIndex);
        }

        public static void LoadScene(string sceneName)
        {
            next = scenes.First(scene => scene.name == sceneName);
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}
