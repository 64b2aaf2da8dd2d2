// Stand-in for Unity's AsyncOperation of a scene load: progress stops at 0.9 while activation is held back.
namespace UnityEngine
{
    public class AsyncOperation : CustomYieldInstruction
    {
        public float progress;
        public bool allowSceneActivation = true;
        public bool isDone { get { return progress >= 1; } }
        public override bool keepWaiting { get { return !isDone; } }
    }
}
