// Stand-in for UnityEngine.GameObject (Unity engine): named node with components, active state, tag and layer.
// Awake / OnEnable run when it first becomes active in the hierarchy, OnDisable and coroutine stop when it leaves it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> cs = new List<Component>();
        internal Transform tr;
        internal bool self = true, prefab, ddol;

        public GameObject(string name)
        {
            nm = name;
            tr = new Transform { go = this };
            cs.Add(tr);
            EngineLoop.objs.Add(this);
            EngineLoop.comps.Add(tr);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted as a tag in this stub; Unity throws when the tag is not defined
        /// in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is kept as the layer in this stub; Unity accepts only 0 to 31 and logs an error
        /// for other values.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => self;
        // Prefab assets live outside the scene: never active in the hierarchy.
        public bool activeInHierarchy => !dead && self && (tr.par is null ? !prefab : tr.par.go.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (self == value) return;
            bool was = activeInHierarchy;
            self = value;
            if (!was) Wake();
            else if (!activeInHierarchy) Sleep();
        }

        internal void Wake()
        {
            if (EngineLoop.hold > 0 || !activeInHierarchy) return;
            foreach (Component c in cs.ToArray()) EngineLoop.WakeComp(c);
            foreach (Transform k in tr.kids.ToArray()) k.go.Wake();
        }

        internal void Sleep()
        {
            foreach (Component c in cs.ToArray())
                if (c is MonoBehaviour m)
                {
                    if (m.on) { m.on = false; EngineLoop.Call(m, "OnDisable"); }
                    EngineLoop.StopAll(m);
                }
            foreach (Transform k in tr.kids.ToArray()) if (k.go.self) k.go.Sleep();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) is null) AddComponent(r.m_Type0);
            Component c = Add(componentType);
            if (activeInHierarchy) EngineLoop.WakeComp(c);
            return c;
        }

        internal Component Add(Type t)
        {
            if (typeof(Transform).IsAssignableFrom(t) && tr.GetType() == t) return tr;
            var c = (Component)Activator.CreateInstance(t, true);
            c.go = this;
            EngineLoop.comps.Add(c);
            if (c is RectTransform r)
            {
                Transform o = tr;
                r.lp = o.lp; r.lr = o.lr; r.ls = o.ls; r.par = o.par;
                if (o.par is not null) o.par.kids[o.par.kids.IndexOf(o)] = r;
                r.kids.AddRange(o.kids);
                foreach (Transform k in r.kids) k.par = r;
                o.dead = true;
                cs[0] = tr = r;
            }
            else cs.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in cs) if (c is T t) return t;
            return default;
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in cs) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponentInChildren<T>(bool includeInactive = false) { List<T> l = Collect<T>(includeInactive, true); return l.Count > 0 ? l[0] : default; }
        // Depth first, this object first; below inactive objects only with all.
        List<T> Collect<T>(bool all, bool one, List<T> l = null)
        {
            l ??= new List<T>();
            if (!all && !self) return l;
            foreach (Component c in cs) if (c is T t) { l.Add(t); if (one) return l; }
            foreach (Transform k in tr.kids) if (k.go.Collect(all, one, l).Count > 0 && one) return l;
            return l;
        }
        public T GetComponentInParent<T>()
        {
            // This walks up without checking active state, so it also returns components on
            // inactive objects, which Unity's default GetComponentInParent skips.
            for (Transform t = tr; t is not null; t = t.par) if (t.go.GetComponent<T>() is T c) return c;
            return default;
        }

        // Calls the method on every script of this (active) object, public or private.
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (activeInHierarchy && !EngineLoop.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        // An active object by name, or by path "A/B" (a leading "/" means from a root).
        public static GameObject Find(string name)
        {
            string[] s = name.Split('/');
            foreach (GameObject g in EngineLoop.objs)
            {
                if (!g.activeInHierarchy) continue;
                Transform t = g.tr;
                int i = s.Length - 1;
                for (; i >= 0 && t is not null && t.go.nm == s[i]; i--) t = t.par;
                if (i < 0 || i == 0 && s[0] == "" && t is null) return g;
            }
            return null;
        }
    }
}
