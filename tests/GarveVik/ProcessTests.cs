using System;
using System.IO;
using System.Threading;
using GarveVik;
using Xunit;

namespace GarveVikTests
{
    public class ProcessTests
    {
        private readonly COperator Operator = new COperator { DisplayErrorMessage = false };
        private readonly string Marker = Path.Combine(Path.GetTempPath(), "garvevik-process-" + Guid.NewGuid().ToString("N"));

        private bool MarkerAppears()
        {
            for (int Try = 0; Try < 20 && !File.Exists(Marker); Try++) Thread.Sleep(100);
            bool Exists = File.Exists(Marker);
            File.Delete(Marker);
            return Exists;
        }

        /// <summary>Processes: Start runs the program with its arguments and does not wait for it.</summary>
        [Fact]
        public void StartRunsTheProgramWithItsArguments()
        {
            Assert.True(Operator.Process.Start("/bin/sh", "-c \"sleep 1; touch " + Marker + "\""), Operator.ErrorMessage);
            Assert.False(File.Exists(Marker));
            Assert.True(MarkerAppears());
        }

        /// <summary>
        /// Activate finds a running process by name; StartOrActivate starts the program only when no process
        /// has the name (user32 is the stand-in stubs/user32).
        /// </summary>
        [Fact]
        public void StartOrActivateStartsOnlyWhenNotRunning()
        {
            using (var Running = System.Diagnostics.Process.Start("/bin/sleep", "5")) {
                Assert.True(Operator.Process.Activate("sleep"), Operator.ErrorMessage);
                Assert.True(Operator.Process.StartOrActivate("sleep", "/bin/sh", "-c \"touch " + Marker + "\""), Operator.ErrorMessage);
                Assert.False(MarkerAppears());
                Assert.True(Operator.Process.StartOrActivate("garvevik-ingen", "/bin/sh", "-c \"touch " + Marker + "\""), Operator.ErrorMessage);
                Assert.True(MarkerAppears());
                Running.Kill();
            }
        }

        /// <summary>No process to activate: false with the text alone, no stack trace.</summary>
        [Fact]
        public void ActivatingAMissingProcessGivesItsText()
        {
            Assert.False(Operator.Process.Activate("garvevik-ingen"));
            Assert.Equal("Kunde inte hitta en process med namnet \"garvevik-ingen\"!", Operator.ErrorMessage);
        }
    }
}
