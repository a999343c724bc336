// Stand-in for UnityEngine.Object (Unity engine): fake null after Destroy; Instantiate copies a whole hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal readonly int id = ++count;
        internal bool dead;
        internal string nm = "";

        public string name
        {
            get => this is Component c ? c.go.nm : nm;
            set { if (this is Component c) c.go.nm = value; else nm = value; }
        }
        public override string ToString() => name + " (" + GetType().FullName + ")";
        public override bool Equals(object other) => (other is null || other is Object) && this == (Object)other;
        public override int GetHashCode() => id;

        public static implicit operator bool(Object exists) => exists is not null && !exists.dead;
        public static bool operator ==(Object x, Object y) => x is null ? y is null || y.dead : y is null ? x.dead : ReferenceEquals(x, y);
        public static bool operator !=(Object x, Object y) => !(x == y);

        // Destruction happens at the end of the frame, or t seconds of scaled time later.
        public static void Destroy(Object obj, float t = 0f) { if (obj is not null) EngineLoop.dels.Add((obj, Time.time + t)); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.go;
            // Any object is marked here, even a child; Unity applies DontDestroyOnLoad only to
            // root objects and logs a warning otherwise.
            if (g is not null) g.ddol = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] a = FindObjectsOfType<T>();
            return a.Length > 0 ? a[0] : null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var l = new List<T>();
            if (typeof(T) == typeof(GameObject)) foreach (GameObject g in EngineLoop.objs) { if (g.activeInHierarchy) l.Add(g as T); }
            else foreach (Component c in EngineLoop.comps) if (c is T t && !c.dead && c.go.activeInHierarchy) l.Add(t);
            return l.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null, false, false, default, default);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Clone(original, parent, false, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Clone(original, null, false, true, position, rotation);

        // The copy's Awake / OnEnable run once the whole hierarchy and its fields are copied.
        static T Clone<T>(T original, Transform parent, bool world, bool at, Vector3 pos, Quaternion rot) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject s = original as GameObject ?? ((Component)(Object)original).go, g;
            EngineLoop.hold++;
            try
            {
                g = Dup(s, null, map);
                g.nm = s.nm + "(Clone)";
                foreach (var kv in map)
                    if (kv.Key is Component c)
                    {
                        CopyFields(c, kv.Value, map);
                        if (c is Behaviour b) ((Behaviour)kv.Value).en = b.en;
                    }
                Transform t = g.tr;
                if (!at && (parent is null || world)) { t.lp = s.tr.position; t.lr = s.tr.rotation; }
                if (parent is not null) t.SetParent(parent, world && !at);
                if (at) { t.position = pos; t.rotation = rot; }
            }
            finally { EngineLoop.hold--; }
            g.Wake();
            return (T)map[original];
        }

        static GameObject Dup(GameObject s, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(s.nm) { tag = s.tag, layer = s.layer, self = s.self };
            map[s] = g;
            foreach (Component c in s.cs) map[c] = g.Add(c.GetType());
            g.tr.lp = s.tr.lp; g.tr.lr = s.tr.lr; g.tr.ls = s.tr.ls;
            if (parent is not null) { g.tr.par = parent; parent.kids.Add(g.tr); }
            foreach (Transform k in s.tr.kids) Dup(k.go, g.tr, map);
            return g;
        }

        static bool Engine(Type t) => t.Assembly == typeof(Object).Assembly;

        // As Unity serializes: a script's public and [SerializeField] fields; all of a stand-in type's own state.
        static void CopyFields(object s, object d, Dictionary<Object, Object> map)
        {
            for (Type t = s.GetType(); t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(Transform)
                && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false) && Ser(f.FieldType)
                        && (Engine(t) || !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))))
                        f.SetValue(d, Copy(f.GetValue(s), map));
        }

        static bool Ser(Type t)
        {
            // Delegate fields count as serialized in this stub, so plain delegates and a
            // UnityEvent's runtime listeners are copied to the clone; Unity's serializer drops
            // both, so the copy starts with none.
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) return true;
            // An array or list whose elements are themselves arrays or lists passes this check and
            // is copied, while Unity serializes no nested containers.
            if (t.IsArray) return Ser(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Ser(t.GetGenericArguments()[0]);
            return t.Assembly != typeof(object).Assembly && (Engine(t) || t.IsDefined(typeof(SerializableAttribute), false));
        }

        // Lists, arrays and serializable classes are copied; Object references into the copy point at the copy; listeners re-bound.
        static object Copy(object v, Dictionary<Object, Object> map)
        {
            Type t = v?.GetType();
            if (v is null || v is string || t.IsPrimitive || t.IsEnum || t.IsValueType && Engine(t)) return v;
            if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
            if (v is Delegate dl)
            {
                Delegate r = null;
                foreach (Delegate e in dl.GetInvocationList())
                    r = Delegate.Combine(r, e.Target is Object x && map.TryGetValue(x, out Object y) ? Delegate.CreateDelegate(e.GetType(), y, e.Method) : e);
                return r;
            }
            if (v is Array a)
            {
                Array b = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) b.SetValue(Copy(a.GetValue(i), map), i);
                return b;
            }
            if (v is IList l)
            {
                var b = (IList)Activator.CreateInstance(t);
                foreach (object e in l) b.Add(Copy(e, map));
                return b;
            }
            object c = Activator.CreateInstance(t, true);
            CopyFields(v, c, map);
            return c;
        }
    }
}
