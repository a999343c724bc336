// Stand-in for UnityEngine.Behaviour (Unity engine): a component that can be enabled or disabled (OnEnable / OnDisable on scripts).
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool en = true;

        public bool enabled
        {
            get => en;
            set
            {
                if (en == value) return;
                en = value;
                if (this is MonoBehaviour m && m.awoken && go.activeInHierarchy)
                {
                    if (value) EngineLoop.WakeComp(m);
                    else if (m.on) { m.on = false; EngineLoop.Call(m, "OnDisable"); }
                }
            }
        }
    }
}
