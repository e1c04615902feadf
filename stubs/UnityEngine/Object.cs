// Stand-in for Unity's UnityEngine.Object: FindObjectOfType over the live objects of the scene.
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public static T FindObjectOfType<T>() where T : Object
        {
            return PlayerLoop.objects.OfType<T>().FirstOrDefault();
        }
    }
}
