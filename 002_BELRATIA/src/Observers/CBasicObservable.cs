/*
 * Broadcasts one object argument to every registered IBasicObserver through OnNotify; subclasses
 * call NotifyObservers when they have something to report.
 */
namespace BELRATIA.Observers
{
    using System;

    public abstract class CBasicObservable : CObservable<IBasicObserver>, IBasicObservable
    {
        public CBasicObservable()
        {
        }

        public void NotifyObservers(Object Argument)
        {
            foreach (IBasicObserver Observer in this)
            {
                Observer.OnNotify(Argument);
            }
        }
    }
}
