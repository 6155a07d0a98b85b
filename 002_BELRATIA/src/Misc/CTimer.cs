/*
 * Wraps a thread-pool timer that notifies registered ITimerObservers each time it fires, either
 * repeatedly or once. When built with a form, each tick is marshalled onto that form's thread
 * through Invoke, so observers run where the form's controls live. Ticks that arrive after the
 * form is disposed are dropped.
 */
namespace BELRATIA.Misc
{
    using System;
    using System.Threading;
    using BELRATIA.Observers;

    public class CTimer : CObservable<ITimerObserver>
    {
        public CTimer()
        {
            this._Timer = new System.Threading.Timer(this.OnTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
        }

        public CTimer(System.Windows.Forms.Form InvokingForm)
            : this()
        {
            this._InvokingForm = InvokingForm;
        }

        public void Start(int Period)
        {
            this.RecreateTimer(true, true, Period);
        }

        public void StartTimeout(int Timeout)
        {
            this.RecreateTimer(true, false, Timeout);
        }

        public void Stop()
        {
            this.RecreateTimer(false, false, 0);
        }

        private void OnTimerCallback(Object State)
        {
            if (this._InvokingForm != null)
            {
                if (this._InvokingForm.IsDisposed)
                {
                    return;
                }

                if (this._InvokingForm.InvokeRequired)
                {
                    // Invoke calls this method again on the form's thread, where InvokeRequired is
                    // false and the observers are notified. The timer thread waits until that call
                    // finishes.
                    this._InvokingForm.Invoke(new TimerCallback(this.OnTimerCallback), State);
                    return;
                }
            }

            this.NotifyObserversOnTimer();
        }

        private void NotifyObserversOnTimer()
        {
            foreach (ITimerObserver Observer in this)
            {
                Observer.OnTimer();
            }
        }

        private void RecreateTimer(bool Enable, bool Periodic, int Time)
        {
            // Times are in milliseconds. Example: Start(500) gives DueTime 0 and Period 500,
            // firing at once and then every 500 ms. StartTimeout(1000) gives DueTime 1000 and no
            // period. Stop sets both to Infinite.
            int DueTime = Enable ? (Periodic ? 0 : Time) : Timeout.Infinite;
            int Period = Enable ? (Periodic ? Time : Timeout.Infinite) : Timeout.Infinite;

            this._Timer.Change(DueTime, Period);
        }

        private System.Threading.Timer _Timer;
        private System.Windows.Forms.Form _InvokingForm;
    }
}
