/*
 * Keeps the set of observers for a subject and lets callers enumerate them to send notifications.
 * Unregistration can be delayed: a delayed observer is only marked in a second set and is removed
 * the next time the observers are enumerated or RemoveDelayedObservers runs. This lets an observer
 * unregister itself from inside a notification loop, since changing a HashSet while it is being
 * enumerated makes the running enumeration throw.
 */
namespace BELRATIA.Observers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public class CObservable<T> : IObservable<T>, IEnumerable<T> where T : IObserver
    {
        public CObservable()
        {
            this.Observers = new HashSet<T>();
        }

        public void RegisterObserver(T Observer)
        {
            // The HashSet keeps each observer once, so registering twice has no effect.
            // Registering again also cancels a pending delayed removal.
            if (this.Observers.Contains(Observer) == false)
            {
                this.Observers.Add(Observer);
            }

            if (this._UnregisteredObservers != null)
            {
                this._UnregisteredObservers.Remove(Observer);
            }
        }

        public void UnregisterObserver(T Observer)
        {
            if (this.Observers.Contains(Observer))
            {
                this.Observers.Remove(Observer);
            }
        }

        public void UnregisterObserver(T Observer, bool Delayed)
        {
            if (this.Observers.Contains(Observer))
            {
                if (Delayed)
                {
                    this.UnregisteredObservers.Add(Observer);
                }
                else
                {
                    this.Observers.Remove(Observer);
                }
            }
        }

        public void UnregisterAllObservers()
        {
            this.Observers.Clear();
        }

        public void UnregisterAllObservers(bool Delayed)
        {
            if (Delayed)
            {
                // Marks every current observer for removal; observers registered afterwards are
                // kept.
                this.UnregisteredObservers.UnionWith(this.Observers);
            }
            else
            {
                this.Observers.Clear();
            }
        }

        public void RemoveDelayedObservers()
        {
            if (this._UnregisteredObservers != null)
            {
                this.Observers.ExceptWith(this._UnregisteredObservers);
                this._UnregisteredObservers.Clear();
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            this.RemoveDelayedObservers();

            return this.Observers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            this.RemoveDelayedObservers();

            return this.Observers.GetEnumerator();
        }

        private HashSet<T> Observers;
        private HashSet<T> _UnregisteredObservers;

        /// <summary>
        /// The pending set is created only on the first delayed removal, which is why other members
        /// check the field for null.
        /// </summary>
        private HashSet<T> UnregisteredObservers
        {
            get
            {
                return this._UnregisteredObservers ?? (this._UnregisteredObservers = new HashSet<T>());
            }
        }
    }
}
