/*
 * An observer that receives a timer notification, with no argument, through OnTimer.
 */
namespace BELRATIA.Misc
{
    using BELRATIA.Observers;

    public interface ITimerObserver : IObserver
    {
        void OnTimer();
    }
}
