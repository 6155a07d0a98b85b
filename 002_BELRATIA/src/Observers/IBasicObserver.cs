namespace BELRATIA.Observers
{
    using System;

    /// <summary>
    /// Observer that receives a single argument per notification.
    /// </summary>
    public interface IBasicObserver : IObserver
    {
        void OnNotify(Object Argument);
    }
}
