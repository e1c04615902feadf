// Stand-in for Unity's engine loop: the scene's live objects and one call that runs a frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static List<Object> objects = new List<Object>();

        /// <summary>
        /// Runs one frame: Start once for each behaviour not started yet, then Update for each,
        /// called by name as Unity does.
        /// </summary>
        public static void RunFrame()
        {
            MonoBehaviour[] behaviours = objects.OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.Call("Update");
            }
        }

        /// <summary>
        /// Unloads the scene: its objects are no longer found or run.
        /// </summary>
        public static void Clear()
        {
            objects.Clear();
        }
    }
}
