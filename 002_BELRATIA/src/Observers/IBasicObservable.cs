namespace BELRATIA.Observers
{
    using System;

    /// <summary>
    /// Observable that passes a single argument to each IBasicObserver.
    /// </summary>
    public interface IBasicObservable : IObservable<IBasicObserver>
    {
        void NotifyObservers(Object Argument);
    }
}
