// Stand-in for UnityEngine.AsyncOperation (Unity engine): a scene load; isDone once the new scene is built. Can be yielded.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}
