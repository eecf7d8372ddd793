/*
 * A one-shot completion signal with separate callbacks for success, failure and cancellation.
 * FulfilPromise, FailPromise and Cancel each mark the promise done, run the matching callbacks and
 * then drop all callbacks. A handler added after completion runs at once when its outcome matches;
 * otherwise it is stored.
 */
using System;

namespace Promises
{
    public class Promise
    {
        private event Action OnCancelPromise;
        private event Action OnPromiseFulfilled;
        private event Action OnPromiseFailed;

        public bool FulFilled { get; private set; }
        public bool IsDone { get; private set; }
        public bool Cancelled { get; private set; }

        public Promise AddCancel(Action onCancel)
        {
            // A handler added after Cancel runs immediately, because the stored handlers have
            // already been cleared.
            if (IsDone && Cancelled)
            {
                onCancel();
            }
            else
            {
                OnCancelPromise += onCancel;
            }

            return this;
        }

        public Promise RemoveCancel(Action onCancel)
        {
            OnCancelPromise -= onCancel;

            return this;
        }

        public Promise AddFulfilled(Action onFulfilled)
        {
            if (IsDone && FulFilled)
            {
                onFulfilled();
            }
            else
            {
                OnPromiseFulfilled += onFulfilled;
            }

            return this;
        }

        public Promise RemoveFulfilled(Action onFulfilled)
        {
            OnPromiseFulfilled -= onFulfilled;

            return this;
        }

        public Promise AddFailed(Action onFailed)
        {
            // Failure has no flag of its own; it is read as done, not cancelled and not fulfilled.
            if (IsDone && !Cancelled && !FulFilled)
            {
                onFailed();
            }
            else
            {
                OnPromiseFailed += onFailed;
            }

            return this;
        }

        public Promise RemoveFailed(Action onFailed)
        {
            OnPromiseFailed -= onFailed;

            return this;
        }

        public void FulfilPromise()
        {
            FulFilled = true;
            // The flags are set before the callbacks run, so a handler added from inside a
            // callback sees IsDone and is called immediately.
            IsDone = true;

            if (OnPromiseFulfilled != null) OnPromiseFulfilled();

            InternalDispose();
        }

        public void FailPromise()
        {
            IsDone = true;

            if (OnPromiseFailed != null) OnPromiseFailed();

            InternalDispose();
        }

        public void Cancel()
        {
            Cancelled = true;
            IsDone = true;

            if (OnCancelPromise != null) OnCancelPromise();

            InternalDispose();
        }

        /// <summary>
        /// Clears all three handler lists, not only the one just invoked, so each stored callback
        /// runs at most once and the promise keeps no references afterwards.
        /// </summary>
        private void InternalDispose()
        {
            OnCancelPromise = null;
            OnPromiseFulfilled = null;
            OnPromiseFailed = null;
        }
    }
}
