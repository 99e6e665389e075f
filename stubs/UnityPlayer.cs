// Stand-in for Unity's Android player (com.unity3d.player.UnityPlayer) and its activity. The player runs
// frames of a fixed step of game time: each frame runs the runnables posted to the UI thread in the frame
// before, then Start on new components, Update, and the coroutines whose wait has passed.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace android.app
{
    public class Activity
    {
        public void runOnUiThread(AndroidJavaRunnable action) => com.unity3d.player.UnityPlayer.Post(action);
    }
}

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        const float FrameTime = 0.02f;

        public static readonly android.app.Activity currentActivity = new android.app.Activity();

        static float time;
        static readonly List<AndroidJavaRunnable> posted = new List<AndroidJavaRunnable>();
        static readonly List<MonoBehaviour> added = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> running = new List<MonoBehaviour>();
        static readonly List<(IEnumerator routine, float resumeAt)> waiting = new List<(IEnumerator, float)>();

        // Callbacks from the native side reach the methods of the object of that name.
        public static void UnitySendMessage(string objectName, string methodName, string message) =>
            GameObject.Find(objectName)?.SendMessage(methodName, message);

        // The host's part: runs frames until that much game time has passed, at least one.
        public static void Run(float seconds)
        {
            var end = time + seconds;
            do
            {
                Frame();
            } while (time < end);
        }

        internal static void Post(AndroidJavaRunnable action) => posted.Add(action);

        internal static void Add(MonoBehaviour component) => added.Add(component);

        // Runs a coroutine to its next yield; a WaitForSeconds puts it off for that long, anything else a frame.
        internal static void Step(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                waiting.Add((routine, time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
            }
        }

        static void Frame()
        {
            time += FrameTime;
            var actions = posted.ToArray();
            posted.Clear();
            foreach (var action in actions)
            {
                action();
            }

            var starting = added.ToArray();
            added.Clear();
            running.AddRange(starting);
            foreach (var component in starting)
            {
                component.Receive("Start");
            }
            foreach (var component in running.ToArray())
            {
                component.Receive("Update");
            }

            var due = waiting.FindAll(w => w.resumeAt <= time);
            waiting.RemoveAll(w => w.resumeAt <= time);
            foreach (var w in due)
            {
                Step(w.routine);
            }
        }
    }
}
