// The scenes Unity would load from scene files, built in code: only what the scripts read or find.
// Each static method Scene_NAME builds scene NAME; each Resources_* method registers Resources entries;
// Extras(PREFIX) calls each PREFIX* method: the parts that other files add to a scene (Stage_*, Player_*, ...).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static MethodInfo[] Builders(string prefix)
        {
            return typeof(Scenes).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.Name.StartsWith(prefix) && m.GetParameters().Length == 0).OrderBy(m => m.Name).ToArray();
        }

        public static void RegisterAll()
        {
            foreach (var m in Builders("Scene_"))
            {
                var method = m;
                Engine.RegisterScene(m.Name.Substring("Scene_".Length), () => method.Invoke(null, null));
            }
            foreach (var m in Builders("Resources_")) m.Invoke(null, null);
        }

        public static void Extras(string prefix)
        {
            foreach (var m in Builders(prefix)) m.Invoke(null, null);
        }

        static void Scene_First()
        {
            new GameObject("FirstScene").AddComponent<FirstScene>();
        }
    }
}
