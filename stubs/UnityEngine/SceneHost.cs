// Stands in for the part of Unity that runs the game: the frame loop and the loading of scenes.
// These are the calls that only the host (the example) makes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class SceneHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static string pendingScene;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static Action<string> buildScene;
        static int frame;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit { get; internal set; }

        /// <summary>What the scripts threw; as in Unity, it is logged and the frame goes on.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        /// <summary>Starts afresh, with the builder of the scenes that Application.LoadLevel names.</summary>
        public static void Reset(Action<string> sceneBuilder)
        {
            objects.Clear();
            toDestroy.Clear();
            errors.Clear();
            pendingScene = null;
            quit = false;
            buildScene = sceneBuilder;
            frame = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            Physics2DWorld.Reset();
        }

        /// <summary>Keeps a prefab out of the scene: it is only copied by Instantiate.</summary>
        public static void KeepOutOfScene(GameObject prefab)
        {
            prefab.inScene = false;
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform.children)
                KeepOutOfScene(child.gameObject);
        }

        /// <summary>
        /// One frame of 1/60 s with the given keys pressed: Start, physics, Update, then destruction
        /// and any scene load.
        /// </summary>
        public static void Frame(params KeyCode[] keys)
        {
            frame++;
            Time.deltaTime = 1f / 60;
            Time.time = frame / 60f;
            Input.down.UnionWith(keys);
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            Physics2DWorld.Step(Time.deltaTime);
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
                Send(behaviour, "Update");
            Input.down.Clear();
            DestroyQueued();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject o in Live().Where(o => !o.transform.root.gameObject.persistent).ToList())
                    Kill(o);
                objects.RemoveAll(o => o.destroyed);
                buildScene(scene);
                DestroyQueued();
            }
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(o => !o.destroyed && o.inScene);

        // The behaviours that get Start and Update now: awake, enabled, on active objects.
        static List<MonoBehaviour> Behaviours() =>
            Live().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
                .Where(b => b.awake && b.enabled).ToList();

        /// <summary>Sends a message by name to the behaviour's own method, private or not.</summary>
        internal static void Send(Component component, string message, params object[] args)
        {
            if (component is not MonoBehaviour || component == null)
                return;
            MethodInfo method = Method(component.GetType(), message);
            try
            {
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                errors.Add(e.InnerException);
                Console.Error.WriteLine(e.InnerException);
            }
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
                return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            return methods[(type, name)] = found;
        }

        static void DestroyQueued()
        {
            foreach (Object obj in toDestroy.ToList())
                Kill(obj);
            toDestroy.Clear();
            objects.RemoveAll(o => o.destroyed);
        }

        static void Kill(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.destroyed = true;
                gameObject.transform.parent?.children.Remove(gameObject.transform);
                foreach (Component component in gameObject.components)
                    component.destroyed = true;
                foreach (Transform child in gameObject.transform.children.ToList())
                    Kill(child.gameObject);
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }
    }
}
