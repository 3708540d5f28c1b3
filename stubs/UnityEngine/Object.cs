// Stand-in for the Unity engine, which can't be had here: a plain replacement with only the
// members that UIFramework calls, so that the framework runs outside Unity. It is not Unity.
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Copies a GameObject with its components and children under parent, named "name(Clone)".
        /// </summary>
        public static Object Instantiate(Object original, Transform parent)
        {
            var copy = ((GameObject)original).CloneUnder(parent);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        /// <summary>
        /// Takes effect at once: a destroyed GameObject leaves its parent, and its MonoBehaviours and
        /// those of its children get OnDestroy. A destroyed component leaves its GameObject.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var component = obj as Component;
            if (component != null)
            {
                component.gameObject.Detach(component);
                SendOnDestroy(component);
            }

            var go = obj as GameObject;
            if (go == null)
                return;
            go.transform.SetParent(null);
            go.SendOnDestroy();
        }

        internal static void SendOnDestroy(Component component)
        {
            if (component is MonoBehaviour)
                component.GetType().GetMethod("OnDestroy", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, null);
        }
    }
}
