// Stands in for Unity, which these machines lack: only the members that the project calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Renderer
    {
        public bool enabled = true;
    }

    public class GameObject
    {
        // The live objects of the loaded level, which Find looks through.
        internal static List<GameObject> live = new List<GameObject>();

        public string name;
        public Transform transform = new Transform();
        public Renderer renderer = new Renderer();

        public GameObject(string name)
        {
            this.name = name;
            live.Add(this);
        }

        public static GameObject Find(string name)
        {
            return live.Find(delegate(GameObject gameObject) { return gameObject.name == name; });
        }
    }

    public class MonoBehaviour
    {
    }

    public class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public class Application
    {
        // Scene files are not written here: the host registers the code that builds each level.
        public static Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();

        public static void LoadLevel(string name)
        {
            GameObject.live.Clear();
            levels[name]();
        }
    }
}
