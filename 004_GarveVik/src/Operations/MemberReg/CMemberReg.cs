/*
 * Exposes code registration and code lookup calls of a SOAP service to COM clients through
 * IMemberReg. Each public method calls a private helper that opens a new client for
 * ServiceAddress, sends ServiceUserName and ServicePassword with every request, and disposes the
 * client when the call returns. The public methods never let an exception out. On success they
 * fill the ref parameter and return true; on failure they pass the exception to SetError, return
 * false and leave the ref value unchanged. The three properties must be set before any call.
 */
using System;
using Alvimex.ExtensionMethods;
using Alvimex;
using Alvimex.Common;
using System.ServiceModel;
using System.Runtime.InteropServices;
using GarveVik.CodeGenService;

namespace GarveVik.Operations.MemberReg {
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    internal class CMemberReg : COperation, IMemberReg {
        internal CMemberReg(COperator Operator) : base(Operator) {
        }

        /// <summary>
        /// These start empty; an empty address makes the EndpointAddress constructor in
        /// CreateService throw, which the public methods report as a failure.
        /// </summary>
        private string _ServiceAddress = "";
        private string _ServiceUserName = "";
        private string _ServicePassword = "";

        private bool _ValidGarveVikVersion(string Version) {
            using (var Client = CreateService()) {
                return Client.ValidGarveVikVersion(_ServiceUserName, _ServicePassword, Version);
            }
        }

        private int _GetCodeStatus(string Code, bool IsGeneratedCode) {
            using (var Client = CreateService()) {
                return Client.GetCodeStatus(_ServiceUserName, _ServicePassword, Code, IsGeneratedCode);
            }
        }

        private int _GetCodeAccessLevel(string Code, bool IsGeneratedCode) {
            using (var Client = CreateService()) {
                return Client.GetCodeAccessLevel(_ServiceUserName, _ServicePassword, Code, IsGeneratedCode);
            }
        }

        private bool _CheckCodeAccess(string Code, bool IsGeneratedCode, string AccessName) {
            using (var Client = CreateService()) {
                return Client.CheckCodeAccess(_ServiceUserName, _ServicePassword, Code, IsGeneratedCode, AccessName);
            }
        }

        private string _RegisterCode(string Name, string Address, string Email, string Phone, string ControlCode) {
            using (var Client = CreateService()) {
                return Client.RegisterCode(_ServiceUserName, _ServicePassword, Name, Address, Email, Phone, ControlCode);
            }
        }

        /// <summary>
        /// Builds a new client with a default BasicHttpBinding on every call and caches nothing, so
        /// property changes take effect on the next call.
        /// </summary>
        private CServiceSoapClient CreateService() {
            var Binding = new BasicHttpBinding();
            var Address = new EndpointAddress(_ServiceAddress);

            return new CServiceSoapClient(Binding, Address);
        }

        /// <summary>
        /// Every public method follows this pattern: the ref argument is written only when the
        /// service call succeeds. Any exception, including connection errors and service faults,
        /// goes to SetError and yields false.
        /// </summary>
        public bool ValidGarveVikVersion(string Version, ref bool ValidVersion) {
            try {
                ValidVersion = _ValidGarveVikVersion(Version);

                return true;
            } catch (Exception E) {
                SetError(E);

                return false;
            }
        }

        public bool GetCodeStatus(string Code, bool IsGeneratedCode, ref int Status) {
            try {
                Status = _GetCodeStatus(Code, IsGeneratedCode);

                return true;
            } catch (Exception E) {
                SetError(E);

                return false;
            }
        }

        public bool GetCodeAccessLevel(string Code, bool IsGeneratedCode, ref int AccessLevel) {
            try {
                AccessLevel = _GetCodeAccessLevel(Code, IsGeneratedCode);

                return true;
            } catch (Exception E) {
                SetError(E);

                return false;
            }
        }

        public bool CheckCodeAccess(string Code, bool IsGeneratedCode, string AccessName, ref bool Access) {
            try {
                Access = _CheckCodeAccess(Code, IsGeneratedCode, AccessName);

                return true;
            } catch (Exception E) {
                SetError(E);

                return false;
            }
        }

        /// <summary>
        /// GeneratedCode receives the string the service returns for the registration.
        /// </summary>
        public bool RegisterCode(string Name, string Address, string Email, string Phone, string ControlCode, ref string GeneratedCode) {
            try {
                GeneratedCode = _RegisterCode(Name, Address, Email, Phone, ControlCode);

                return true;
            } catch (Exception E) {
                SetError(E);

                return false;
            }
        }

        /// <summary>
        /// CreateService reads this on each call, so a new value applies from the next call on.
        /// </summary>
        public string ServiceAddress {
            get { return _ServiceAddress; }
            set { _ServiceAddress = value; }
        }

        public string ServiceUserName {
            get { return _ServiceUserName; }
            set { _ServiceUserName = value; }
        }

        public string ServicePassword {
            get { return _ServicePassword; }
            set { _ServicePassword = value; }
        }
    }
}
