/*
 * Tests the command, factory, version, observer and timer helpers. A CCommandManager keeps bounded
 * undo and redo lists and notifies observers for each command event. CBasicObservable allows
 * observers to leave during notification, and CTimer signals its observers from another thread.
 * The helper classes record every call in lists that the assertions compare.
 */
using System.Collections.Generic;
using System.Threading;
using BELRATIA.Misc;
using BELRATIA.Observers;
using Xunit;

namespace BelratiaTests
{
    public class MiscTests
    {
        class CRecord : ICommand
        {
            List<string> Log; string Text;
            public CRecord(List<string> Log, string Text) { this.Log = Log; this.Text = Text; }
            public void Do() { Log.Add("+" + Text); }
            public void Undo() { Log.Add("-" + Text); }
        }

        class CObserver : ICommandObserver, ITimerObserver, IBasicObserver
        {
            public List<object> Events = new List<object>();
            public AutoResetEvent Ticked = new AutoResetEvent(false);
            public void OnCommand(ECommandEvent CommandEvent) { Events.Add(CommandEvent); }
            /// <summary>
            /// The timer calls this from another thread, so the list is locked here and again where
            /// the test reads it.
            /// </summary>
            public void OnTimer() { lock (Events) Events.Add("tick"); Ticked.Set(); }
            public void OnNotify(object Argument) { Events.Add(Argument); }
        }

        class CNotifier : CBasicObservable { }

        class CSelfRemover : CObserver, IBasicObserver
        {
            public CNotifier Notifier;
            /// <summary>
            /// Listing IBasicObserver again lets this explicit implementation replace the inherited
            /// OnNotify for calls made through the interface.
            /// </summary>
            void IBasicObserver.OnNotify(object Argument) { Events.Add(Argument); Notifier.UnregisterObserver(this, true); }
        }

        [Fact]
        public void CommandManagerUndoesAndRedoesWithinItsLimits()
        {
            var Log = new List<string>();
            var Observer = new CObserver();
            // The assertions show the undo list capped at 2 and the redo list at 1.
            var Manager = new CCommandManager(2, 1);
            Manager.RegisterObserver(Observer);

            var Group = new CCommandGroup();
            // Passing true runs each command as it is added, which is why "+a" and "+b" come first
            // in the log.
            Group.AddCommand(new CRecord(Log, "a"), true);
            Group.AddCommand(new CRecord(Log, "b"), true);
            // AddCommand records the group without running it again, yet it still raises a Do
            // event.
            Manager.AddCommand(Group);
            Manager.Do(new CRecord(Log, "c"));
            Manager.Do(new CRecord(Log, "d"));
            Assert.Equal(2, Manager.UndoCount);

            // The group fell off the undo list; the redo list keeps only the most recent undo.
            Manager.Undo();
            Manager.Undo();
            // Only two commands are left to undo, so this third Undo neither logs anything nor
            // raises an event.
            Manager.Undo();
            Assert.Equal(1, Manager.RedoCount);
            Manager.Redo();
            Manager.Redo();

            Assert.Equal(new[] { "+a", "+b", "+c", "+d", "-d", "-c", "+c" }, Log);
            Assert.Equal(new object[] { ECommandEvent.Do, ECommandEvent.Do, ECommandEvent.Do, ECommandEvent.Undo, ECommandEvent.Undo, ECommandEvent.Redo }, Observer.Events);

            // A negative limit is expected to empty the undo list.
            Manager.MaxUndoCount = -3;
            Assert.Equal(0, Manager.UndoCount);
        }

        [Fact]
        public void CommandGroupDoesInOrderAndUndoesInReverse()
        {
            var Log = new List<string>();
            var Group = new CCommandGroup();
            Group.AddCommand(new CRecord(Log, "a"));
            Group.AddCommand(new CRecord(Log, "b"));
            Group.Do();
            Group.Undo();
            Assert.Equal(new[] { "+a", "+b", "-b", "-a" }, Log);
        }

        [Fact]
        public void FactoryCreatesRegisteredTypesOnly()
        {
            var Factory = new CFactory<ICommand, string>();
            Factory.RegisterFactoryMethod("group", new CFactoryMethod<ICommand, CCommandGroup>());
            Assert.IsType<CCommandGroup>(Factory.CreateObject("group"));
            // An unregistered key yields null instead of throwing.
            Assert.Null(Factory.CreateObject("other"));
            Factory.UnregisterFactoryMethod("group");
            Assert.Null(Factory.CreateObject("group"));
        }

        [Fact]
        public void VersionComparesPartsAsNumbers()
        {
            var V142 = new CVersion(1, 4, 2);
            var V1100 = new CVersion(1, 10, 0);
            // The parts compare as numbers, so 4 is less than 10.
            Assert.True(V142 < V1100);
            Assert.True(V1100 >= V142);
            Assert.False(V142 > V1100);
            Assert.True(V142 <= new CVersion(1, 4, 2));
            Assert.True(V142 == new CVersion(1, 4, 2));
            Assert.True(V142 != V1100);
            Assert.True(V142.Equals(new CVersion(1, 4, 2)));

            // Raising a part resets the lower parts: 1.4.2 becomes 1.5.0, and then 2.0.0.
            V142.IncreaseMinor();
            Assert.Equal("1.5.0", V142.ToString());
            V142.IncreaseMajor();
            Assert.Equal("2.0.0", V142.ToString());
        }

        [Fact]
        public void VersionAgainstNullIsUnequal()
        {
            CVersion Null = null;
            var Version = new CVersion(1, 0, 0);
            Assert.True(Version != null);
            Assert.True(Null != Version);
            Assert.False(Version == null);
            Assert.False(Version < Null);
        }

        [Fact]
        public void ObserverCanRemoveItselfWhileBeingNotified()
        {
            var Notifier = new CNotifier();
            var Remover = new CSelfRemover { Notifier = Notifier };
            var Other = new CObserver();
            Notifier.RegisterObserver(Remover);
            // Remover is registered twice, but the test expects it to receive only event 1 and to
            // be gone after removing itself. Other misses no event while it is removed and then
            // added back, and event 4 reaches nobody.
            Notifier.RegisterObserver(Remover);
            Notifier.RegisterObserver(Other);

            Notifier.NotifyObservers(1);
            Notifier.NotifyObservers(2);
            Notifier.UnregisterObserver(Other, true);
            Notifier.RegisterObserver(Other);
            Notifier.NotifyObservers(3);
            Notifier.UnregisterAllObservers(true);
            Notifier.NotifyObservers(4);

            Assert.Equal(new object[] { 1 }, Remover.Events);
            Assert.Equal(new object[] { 1, 2, 3 }, Other.Events);
        }

        [Fact]
        public void TimerTimeoutFiresOnce()
        {
            var Observer = new CObserver();
            var Timer = new CTimer();
            Timer.RegisterObserver(Observer);
            // After the first tick the test waits 100 ms more, so a second tick would show up as a
            // second event.
            Timer.StartTimeout(20);
            Assert.True(Observer.Ticked.WaitOne(5000));
            Thread.Sleep(100);
            lock (Observer.Events) Assert.Single(Observer.Events);
            Timer.Stop();
        }
    }
}
