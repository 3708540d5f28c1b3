// Stand-in for the Unity engine, which can't be had here (see Object.cs).
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        readonly List<Component> _components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        /// <summary>
        /// Unlike Unity, an added RectTransform sits beside this Transform instead of replacing it.
        /// </summary>
        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Only stores the flag; unlike Unity, no OnEnable or OnDisable is sent.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Unlike Unity, T needs a parameterless constructor, and a MonoBehaviour gets no Awake.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        /// <summary>
        /// The first component of type T, interfaces included, or null.
        /// </summary>
        public T GetComponent<T>()
        {
            foreach (var component in _components)
                if (component is T found)
                    return found;
            return default(T);
        }

        Component Attach(Component component)
        {
            component.gameObject = this;
            _components.Add(component);
            return component;
        }

        internal void Detach(Component component)
        {
            _components.Remove(component);
        }

        internal GameObject CloneUnder(Transform parent)
        {
            var copy = new GameObject(name) { activeSelf = activeSelf };
            foreach (var component in _components)
                if (component != transform)
                    copy.Attach(component.Copy());
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.SetParent(parent, false);
            for (var i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.CloneUnder(copy.transform);
            return copy;
        }

        internal void SendOnDestroy()
        {
            foreach (var component in _components.ToArray())
                SendOnDestroy(component);
            for (var i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.SendOnDestroy();
        }
    }
}
