// Stand-in for UnityEngine.Coroutine, YieldInstruction, WaitForSeconds and WaitForEndOfFrame (Unity engine): what coroutines yield.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m;
        internal string n;
        internal readonly Stack<IEnumerator> st = new Stack<IEnumerator>();
        internal object wait;
        internal int frame;
        internal float at;
        internal bool done;
        internal Coroutine() { }
    }

    // Waits the given seconds of scaled time (nothing advances while Time.timeScale is 0).
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float s;
        public WaitForSeconds(float seconds) { s = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
}
