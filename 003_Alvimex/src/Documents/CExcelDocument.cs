/*
 * Disposable document object holding a private in-memory stream, which disposal disposes and
 * clears when it has been set.
 */
using Alvimex.Common;
using System.IO;

namespace Alvimex.Documents {
  public class CExcelDocument : CDisposable {
    public CExcelDocument() {
    }
    public CExcelDocument(string FileName) {
    }
    public CExcelDocument(Stream Stream) {
    }

    private MemoryStream Stream;

    protected override void DisposeManagedResources() {
      if (this.Stream != null) {
        this.Stream.Dispose();
        this.Stream = null;
      }
    }
  }
}
