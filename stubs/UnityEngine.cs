// A plain stand-in for the Unity engine: a scene is a list of GameObjects and nothing runs by itself;
// the example and the tests send the engine's messages (Awake, Start, Update, ...) with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeFieldAttribute : Attribute
    {
    }

    public class Object
    {
        internal static List<GameObject> scene = new List<GameObject>();

        // The delay is not waited for.
        public static void Destroy(Object obj, float t = 0)
        {
            if (obj is GameObject go)
            {
                scene.Remove(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }

        public static T FindObjectOfType<T>() where T : class
        {
            return scene.Where(go => go.activeSelf).Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Only the name and the position are copied; Unity would clone every component and
            // child, and apply the rotation.
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public bool CompareTag(string t)
        {
            return tag == t;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(go => go.activeSelf && go.name == name);
        }

        // Calls the method of that name, public or not, on each component of this object.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A message that no component takes is skipped silently, whereas Unity's default
                // options log an error when there is no receiver.
                method?.Invoke(component, value == null ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string name
        {
            get { return gameObject.name; }
        }

        public bool CompareTag(string t)
        {
            return gameObject.CompareTag(t);
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }

        // Runs the routine to its first yield, as the engine does at once.
        public void StartCoroutine(IEnumerator routine)
        {
            // Nothing resumes the routine here; Unity continues it after each yield.
            routine.MoveNext();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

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

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color operator -(Color c, Color d)
        {
            return new Color(c.r - d.r, c.g - d.g, c.b - d.b, c.a - d.a);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class AsyncOperation
    {
        public float progress;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount;
    }

    public class Scrollbar : Component
    {
        public float value;
    }

    public class Button : Component
    {
        /// <summary>
        /// This starts false, whereas Unity's Selectable is interactable by default.
        /// </summary>
        public bool interactable;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            // The list is emptied at once, whereas Unity's LoadScene completes in the next frame.
            Object.scene.Clear();
            Debug.Log("Loading scene " + sceneBuildIndex);
        }

        // A scene here has nothing to load.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            LoadScene(sceneBuildIndex);
            return new AsyncOperation { progress = 1 };
        }
    }
}
