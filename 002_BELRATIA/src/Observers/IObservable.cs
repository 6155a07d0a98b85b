namespace BELRATIA.Observers
{
    /// <summary>
    /// Registration side of an observer set; notification is left to the implementing class.
    /// </summary>
    public interface IObservable<T> where T : IObserver
    {
        void RegisterObserver(T Observer);

        void UnregisterObserver(T Observer);

        void UnregisterObserver(T Observer, bool Delayed);

        void UnregisterAllObservers();

        void UnregisterAllObservers(bool Delayed);

        void RemoveDelayedObservers();
    }
}
