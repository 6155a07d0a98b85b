namespace BELRATIA.Observers
{
    /// <summary>
    /// Marker for anything that can be registered with an IObservable.
    /// </summary>
    public interface IObserver
    {
    }
}
