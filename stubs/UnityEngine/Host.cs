// Stand-in for the Unity engine: the host's side. It holds the loaded board's objects and runs a
// frame as the engine does: Start, then the mouse messages, then Update.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        // The object under the mouse, set by the host with Input.mousePosition.
        public static GameObject underMouse;
        static GameObject lastUnderMouse;

        // Drops the board, as loading another scene does.
        public static void Clear()
        {
            objects.ForEach(Object.Destroy);
            objects.Clear();
            underMouse = lastUnderMouse = null;
        }

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours(objects))
            {
                if (!behaviour.started && behaviour.isActiveAndEnabled)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            if (underMouse != lastUnderMouse)
            {
                SendAll(lastUnderMouse, "OnMouseExit");
                lastUnderMouse = underMouse;
            }
            SendAll(underMouse, "OnMouseOver");
            foreach (MonoBehaviour behaviour in Behaviours(objects))
            {
                if (behaviour.started && behaviour.isActiveAndEnabled)
                {
                    Send(behaviour, "Update");
                }
            }
            Input.EndFrame();
        }

        static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> from) =>
            from.Where(o => o).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

        static void SendAll(GameObject target, string message)
        {
            if (!target) return;
            foreach (MonoBehaviour behaviour in Behaviours(new[] { target }))
            {
                if (behaviour.isActiveAndEnabled) Send(behaviour, message);
            }
        }

        // src/'s messages are private, so they are found by name, as the engine does.
        static void Send(MonoBehaviour behaviour, string message) =>
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, null);
    }
}
