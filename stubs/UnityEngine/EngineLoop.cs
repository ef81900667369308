// Unity engine stand-in (not the engine): the scene and its frame loop, the stand-in's only
// addition. The host (example/, tests/) builds the scene and advances the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Runs frames of 0.02 s: Start once, FixedUpdate, the physics step, coroutines waiting for it,
    /// Update, then coroutines waiting for the next frame.
    /// </summary>
    public static class EngineLoop
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, bool onFixedUpdate)> s_waiting =
            new List<(MonoBehaviour, IEnumerator, bool)>();

        /// <summary>
        /// Destroys every object, as loading a new scene does.
        /// </summary>
        public static void UnloadScene()
        {
            foreach (GameObject gameObject in s_objects.ToArray())
                Object.Destroy(gameObject);
            s_waiting.Clear();
        }

        public static void Advance(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
                Frame();
        }

        private static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            foreach (GameObject gameObject in s_objects.ToArray())
                foreach (Component c in gameObject.m_components.ToArray())
                    if (c is MonoBehaviour b && !b.m_started && b.enabled && gameObject.activeInHierarchy)
                    {
                        b.m_started = true;
                        b.Call("Start", null);
                    }
            if (Time.timeScale > 0)
            {
                Broadcast("FixedUpdate");
                foreach (GameObject gameObject in s_objects)
                {
                    Rigidbody body = gameObject.GetComponent<Rigidbody>();
                    if (body != null && gameObject.activeInHierarchy)
                        gameObject.transform.position += body.velocity * FrameTime;
                }
                ResumeWaiting(true);
            }
            Broadcast("Update");
            ResumeWaiting(false);
            Time.realtimeSinceStartup += FrameTime;
        }

        private static void Broadcast(string message)
        {
            foreach (GameObject gameObject in s_objects.ToArray())
                gameObject.SendMessage(message);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                s_waiting.Add((owner, routine, routine.Current is WaitForFixedUpdate));
        }

        private static void ResumeWaiting(bool onFixedUpdate)
        {
            foreach (var waiting in s_waiting.ToArray())
                if (waiting.onFixedUpdate == onFixedUpdate && s_waiting.Remove(waiting) && waiting.owner != null)
                    Resume(waiting.owner, waiting.routine);
        }
    }
}
