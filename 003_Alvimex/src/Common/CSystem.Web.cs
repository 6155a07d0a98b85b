using System.Web.Hosting;

namespace Alvimex.Common
{
public abstract partial class CSystem
{
	private string GetWebApplicationVirtualPath()
	{
		// Null outside ASP.NET hosting, which leaves the cache unset, as GetWebApplicationPath does.
		return HostingEnvironment.ApplicationVirtualPath;
	}
}

}
