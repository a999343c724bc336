// Stand-in for UnityEngine.MonoBehaviour (Unity engine): scripts; coroutines and Invoke run by EngineLoop on scaled time.
// Messages (Awake, Start, Update…) are found by name on the script's own type, so none is declared here.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, on, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Run(routine, null);
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo mi = EngineLoop.Find(GetType(), methodName, 0);
            if (mi == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Run((IEnumerator)mi.Invoke(this, null), methodName);
        }

        Coroutine Run(IEnumerator routine, string n)
        {
            if (!go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m = this, n = n };
            c.st.Push(routine);
            EngineLoop.cos.Add(c);
            EngineLoop.Step(c);
            return c;
        }

        public void StopCoroutine(string methodName) { foreach (Coroutine c in EngineLoop.cos) if (c.m == this && c.n == methodName) c.done = true; }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);
        /// <summary>
        /// A negative rate fires once here; Unity throws for it.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
            => EngineLoop.invs.Add(new EngineLoop.Inv { m = this, n = methodName, at = Time.time + time, rate = repeatRate });
        public void CancelInvoke() => CancelInvoke(null);
        public void CancelInvoke(string methodName)
        {
            foreach (EngineLoop.Inv v in EngineLoop.invs) if (v.m == this && (methodName == null || v.n == methodName)) v.dead = true;
        }
    }
}
