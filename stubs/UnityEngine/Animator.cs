// Stand-in for UnityEngine.Animator (Unity engine): keeps its parameters only; no clips, no root motion, no animation events.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // every parameter by hash; bools and triggers as 0/1, ints as whole floats
        readonly Dictionary<int, float> values = new Dictionary<int, float>();

        public float speed { get; set; } = 1f;
        public Vector3 deltaPosition => Vector3.zero;

        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name) h = (h ^ c) * 16777619;
                return h;
            }
        }
        float Get(int id) { float v; values.TryGetValue(id, out v); return v; }

        public void SetTrigger(string name) { values[StringToHash(name)] = 1f; }
        public void SetBool(string name, bool value) { values[StringToHash(name)] = value ? 1f : 0f; }
        public void SetFloat(string name, float value) { values[StringToHash(name)] = value; }
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { values[StringToHash(name)] = value; }
        public float GetFloat(string name) => Get(StringToHash(name));
    }
}
