/*
 * Declares what COM clients see of COperator: one read-only property per operation area, returning
 * that area's interface, plus the version and the settings all operations share.
 * DisplayErrorMessage and ForceSilentErrors shape how COperator reports a failure, and
 * ErrorMessage, which has no setter, carries the text of that failure.
 */
using System;
using GarveVik.Operations.Common;
using GarveVik.Operations.Authentication;
using GarveVik.Operations.BgMax;
using GarveVik.Operations.EInvoice;
using GarveVik.Operations.Email;
using GarveVik.Operations.Excel;
using GarveVik.Operations.Karma;
using GarveVik.Operations.MemberReg;
using GarveVik.Operations.Olf;
using GarveVik.Operations.Process;
using GarveVik.Operations.Editor;
using GarveVik.Operations.Camera;

using System.Runtime.InteropServices;

namespace GarveVik
{
    [ComVisible(true)]
    public interface IOperator
    {
        ICommon Common { get; }
        IAuthentication Authentication { get; }
        IBgMax BgMax { get; }
        ICamera Camera { get; }
        IEditor Editor { get; }
        IEInvoice EInvoice { get; }
        IEmail Email { get; }
        IExcel Excel { get; }
        IKarma Karma { get; }
        IMemberReg MemberReg { get; }
        IOlf Olf { get; }
        IProcess Process { get; }

        String Version { get; }

        /// <summary>
        /// These flags and the connection settings are plain read-write values; COperator only
        /// turns a null ConnectionString into an empty one.
        /// </summary>
        Boolean PrintPreview { get; set; }
        Boolean RollbackTransaction { get; set; }

        Int32 CompanyId { get; set; }
        String ConnectionString { get; set; }
        EDatabaseType DatabaseType { get; set; }

        Boolean DisplayErrorMessage { get; set; }
        Boolean ForceSilentErrors { get; set; }
        String ErrorMessage { get; }
    }
}
