// Unity engine stand-in: AsyncOperation (completes after a few frames; scene activation can be held back).
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        readonly Action onComplete;
        int framesLeft;
        bool allowActivation = true;

        public AsyncOperation() { isDone = true; progress = 1f; }

        internal AsyncOperation(int frames, Action onComplete)
        {
            framesLeft = frames;
            this.onComplete = onComplete;
            EngineLoop.AddAsyncOperation(this);
        }

        public bool isDone { get; private set; }
        public float progress { get; private set; }
        public int priority { get; set; }

        public bool allowSceneActivation
        {
            get { return allowActivation; }
            set { allowActivation = value; }
        }

        public event Action<AsyncOperation> completed;

        // One frame of progress; answers true when the operation is over.
        internal bool StepFrame()
        {
            if (isDone) return true;
            if (framesLeft > 1) { framesLeft--; progress = 0.5f; return false; }
            progress = 0.9f;
            if (!allowActivation) return false;
            if (onComplete != null) onComplete();
            progress = 1f;
            isDone = true;
            if (completed != null) completed(this);
            return true;
        }
    }
}
