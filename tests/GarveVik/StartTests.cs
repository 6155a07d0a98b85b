using System.Linq;
using GarveVik;
using Xunit;

namespace GarveVikTests
{
    public class StartTests
    {
        /// <summary>
        /// The operator as the host (a COM client) creates it: every operation, the version, and a
        /// failing call that returns false with its text in ErrorMessage, shown to no one.
        /// </summary>
        [Fact]
        public void OperatorHandsOutOperationsAndReportsAFailingCall()
        {
            var Operator = new COperator { DisplayErrorMessage = false };

            foreach (var Operation in typeof(IOperator).GetProperties().Where(Property => Property.PropertyType.IsInterface))
                Assert.NotNull(Operation.GetValue(Operator, null));
            Assert.Matches(@"^\d+\.\d+\.\d+$", Operator.Version);

            Assert.False(Operator.Process.Start("/no/such/program", ""));
            Assert.Equal("Kunde inte hitta filen med namnet \"/no/such/program\"!", Operator.ErrorMessage);
        }
    }
}
