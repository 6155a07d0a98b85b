/*
 * COM contract whose five methods bear the names of the operations on the generated CServiceSoap
 * client: version check, code status, code access level, access check and code registration. Each
 * returns a bool and hands its result back through a ref parameter, while the service address and
 * credentials are set through the properties.
 */
using System.Runtime.InteropServices;

namespace GarveVik.Operations.MemberReg
{
    [ComVisible(true)]
    public interface IMemberReg
    {
        bool ValidGarveVikVersion(string Version, ref bool ValidVersion);

        bool GetCodeStatus(string Code, bool IsGeneratedCode, ref int Status);

        bool GetCodeAccessLevel(string Code, bool IsGeneratedCode, ref int AccessLevel);

        bool CheckCodeAccess(string Code, bool IsGeneratedCode, string AccessName, ref bool Access);

        bool RegisterCode(string Name, string Address, string Email, string Phone, string ControlCode, ref string GeneratedCode);

        string ServiceAddress { get; set; }

        string ServiceUserName { get; set; }

        string ServicePassword { get; set; }
    }
}
