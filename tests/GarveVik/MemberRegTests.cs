using GarveVik;
using Tests;
using Xunit;

namespace GarveVikTests
{
    /// <summary>stubs/CodeGen: the registration service stand-in, which always refuses.</summary>
    public class CCodeGenServer : CStandIn
    {
        public CCodeGenServer() : base("dotnet", "\"" + StubDll("CodeGen") + "\" --port {0}") { }
    }

    public class MemberRegTests : IClassFixture<CCodeGenServer>
    {
        private readonly CCodeGenServer CodeGen;

        public MemberRegTests(CCodeGenServer CodeGen)
        {
            this.CodeGen = CodeGen;
        }

        /// <summary>
        /// Registration: the five calls go through the SOAP client; the refusals come back as false
        /// and 0, and RegisterCode's fault as false with its text, leaving GeneratedCode as it was.
        /// </summary>
        [Fact]
        public void CallsAreAnsweredWithTheServicesRefusal()
        {
            var Operator = new COperator { DisplayErrorMessage = false };
            Operator.MemberReg.ServiceAddress = "http://127.0.0.1:" + CodeGen.Port + "/";
            bool Valid = true, Access = true;
            int Status = -1, Level = -1;
            string Code = "ingen";

            Assert.True(Operator.MemberReg.ValidGarveVikVersion(Operator.Version, ref Valid), Operator.ErrorMessage);
            Assert.True(Operator.MemberReg.GetCodeStatus("ABCD-1234", true, ref Status));
            Assert.True(Operator.MemberReg.GetCodeAccessLevel("ABCD-1234", false, ref Level));
            Assert.True(Operator.MemberReg.CheckCodeAccess("ABCD-1234", true, "Olf", ref Access));
            Assert.False(Valid);
            Assert.Equal(0, Status);
            Assert.Equal(0, Level);
            Assert.False(Access);

            Assert.False(Operator.MemberReg.RegisterCode("Anna Berg", "Storgatan 1", "anna@example.com", "0701234567", "K1", ref Code));
            Assert.Equal("ingen", Code);
            Assert.StartsWith("Registreringen nekades", Operator.ErrorMessage);
        }
    }
}
