// Stand-in for UnityEngine.Animator (Unity engine): keeps its parameters only; no clips, no root motion, no animation events.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // every parameter by hash; bools and triggers as 0/1, ints as whole floats
        readonly Dictionary<int, float> values = new Dictionary<int, float>();

        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public Vector3 deltaPosition => Vector3.zero;
        public Quaternion deltaRotation => Quaternion.identity;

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
        public void SetTrigger(int id) { values[id] = 1f; }
        public void ResetTrigger(string name) { values[StringToHash(name)] = 0f; }
        public void ResetTrigger(int id) { values[id] = 0f; }
        public void SetBool(string name, bool value) { values[StringToHash(name)] = value ? 1f : 0f; }
        public void SetBool(int id, bool value) { values[id] = value ? 1f : 0f; }
        public bool GetBool(string name) => Get(StringToHash(name)) != 0f;
        public bool GetBool(int id) => Get(id) != 0f;
        public void SetInteger(string name, int value) { values[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { values[id] = value; }
        public int GetInteger(string name) => (int)Get(StringToHash(name));
        public int GetInteger(int id) => (int)Get(id);
        public void SetFloat(string name, float value) { values[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { values[id] = value; }
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { values[StringToHash(name)] = value; }
        public void SetFloat(int id, float value, float dampTime, float deltaTime) { values[id] = value; }
        public float GetFloat(string name) => Get(StringToHash(name));
        public float GetFloat(int id) => Get(id);
    }
}
