using System;

namespace Alvimex.Common
{
/// <summary>
/// Base for classes holding resources; Dispose calls DisposeManagedResources once, later calls do
/// nothing.
/// </summary>
public abstract class CDisposable : IDisposable
{
	protected CDisposable() { }

	public void Dispose()
	{
		if (Disposed)
			return;

		// Set first, so a throwing DisposeManagedResources is not run a second time.
		Disposed = true;

		DisposeManagedResources();
	}

	protected virtual void DisposeManagedResources() { }

	private bool Disposed;
}

}
