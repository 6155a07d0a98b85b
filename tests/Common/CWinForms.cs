// Test helper: drives GarveVik's dialogs as a user would. A timer on the UI thread waits for each step's form
// to open, then fills its fields and presses its buttons. Needs an X display (xvfb-run).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Mono's WinForms runs one modal dialog loop at a time, and the dialog tests look through the one list of open
// forms: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Runs each step, in turn, once a form of its kind is open (the newest such form).</summary>
    public sealed class CUser : IDisposable
    {
        private readonly Timer Timer = new Timer { Interval = 100 };
        private DateTime Until = DateTime.Now.AddSeconds(30);
        private readonly Queue<Tuple<Func<Form, bool>, Action<Form>>> Steps = new Queue<Tuple<Func<Form, bool>, Action<Form>>>();
        private Exception Error;

        public CUser()
        {
            Timer.Tick += (Sender, Argument) => {
                Form Form = Application.OpenForms.Cast<Form>().LastOrDefault(Open => Open.Visible && (Steps.Count == 0 || Steps.Peek().Item1(Open)));
                if (Steps.Count > 0 && Form != null) {
                    // Posted, not run in the tick: a step that opens a modal dialog must not hold the timer.
                    Until = DateTime.Now.AddSeconds(30);
                    var Step = Steps.Dequeue().Item2;
                    Form.BeginInvoke((Action)(() => { try { Step(Form); } catch (Exception Failure) { Error = Error ?? Failure; Steps.Clear(); Form.Close(); } }));
                }
                else if (DateTime.Now > Until && Application.OpenForms.Count > 0) Application.OpenForms[Application.OpenForms.Count - 1].Close(); // a step that never comes fails the test, not hangs it
            };
            Timer.Start();
        }

        /// <summary>TypeName is the form's class, e.g. CBgMaxMatcher, PrintPreviewDialog.</summary>
        public CUser On(string TypeName, Action<Form> Step) { return On(Form => Form.GetType().Name == TypeName, Step); }
        public CUser On(Func<Form, bool> Is, Action<Form> Step) { Steps.Enqueue(Tuple.Create(Is, Step)); return this; }
        /// <summary>Answers a message box (Mono's MessageBoxForm) with the button of that text.</summary>
        public CUser Answer(string Button) { return On("MessageBoxForm", Form => Click(Form, Button)); }
        /// <summary>Types the path into Mono's open or save file dialog and presses Open or Save.</summary>
        public CUser Choose(string Button, string FileName)
        {
            return On(Form => Find<Button>(Form).Any(Candidate => Candidate.Text == Button), Form => {
                Find<ComboBox>(Form).First(Box => Box.DropDownStyle == ComboBoxStyle.DropDown).Text = FileName;
                Click(Form, Button);
            });
        }
        /// <summary>Every step ran, and none failed.</summary>
        public void Check() { if (Error != null) throw new Exception("A step failed", Error); Assert.Empty(Steps); }
        public void Dispose() { Timer.Dispose(); }

        public static T Get<T>(Form Form, string Name) where T : Control { return (T)Form.Controls.Find(Name, true).Single(); }
        public static IEnumerable<T> Find<T>(Control Parent) where T : Control
        {
            return Parent.Controls.Cast<Control>().SelectMany(Child => Find<T>(Child).Concat(Child is T ? new[] { (T)Child } : new T[0]));
        }
        /// <summary>Presses the button with this name or text.</summary>
        public static void Click(Form Form, string Button) { Find<Button>(Form).First(Candidate => Candidate.Name == Button || Candidate.Text == Button).PerformClick(); }
    }
}
