// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call. The frame loop
// that runs Start, Update and coroutines is the player's, in com.unity3d.player.UnityPlayer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using com.unity3d.player;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum RuntimePlatform { Android, LinuxEditor }

    public static class Application
    {
        // Android, as on the player; the host may set the editor value.
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
    }

    public class GameObject
    {
        static readonly List<GameObject> all = new List<GameObject>();
        readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public string name { get; }
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject Find(string name) => all.Find(o => o.name == name);

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            UnityPlayer.Add(component);
            return component;
        }

        public void SendMessage(string methodName, object value) => components.ForEach(c => c.Receive(methodName, value));
    }

    public class MonoBehaviour
    {
        public GameObject gameObject { get; internal set; }

        public void StartCoroutine(IEnumerator routine) => UnityPlayer.Step(routine);

        // Calls this script's method of that name, if it has one; a method with no parameter ignores the value.
        internal void Receive(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.UI
{
    // Placeholder, only so that `using UnityEngine.UI;` compiles.
    public class Button
    {
    }
}
