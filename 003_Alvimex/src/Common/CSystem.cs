/*
 * Base class for locating folders and building URLs. Each path property is computed on first read
 * and kept in its backing field, and the Build methods append segments to that root through
 * BuildPath. The URL methods work only inside an ASP.NET request: they read HttpContext.Current
 * and return "" when there is none. Otherwise they create a new UrlHelper from the current request
 * on every call.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Web.UI;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Routing;
using System.Security.Policy;
using System.Data.SqlTypes;

namespace Alvimex.Common
{
public abstract partial class CSystem
{
	/// <summary>
	/// Optional assembly whose file date AssemblyDate reports; null means the assembly holding this
	/// code.
	/// </summary>
	protected CSystem(Assembly Assembly = null)
	{
		this._Assembly = Assembly;
	}

	/// <summary>
	/// Creates the folder, with any missing parents, when it doesn't exist yet; an existing folder
	/// is left as it is.
	/// </summary>
	public void AssertPath(string Path)
	{
		if (!Directory.Exists(Path))
			Directory.CreateDirectory(Path);
	}

	public string ResolveUrl(string Url)
	{
		var Context = System.Web.HttpContext.Current;

		if (Context == null)
			return "";

		// Puts the scheme, host and port of the current request in front of the app-relative
		// resolution of Url, so "~/img/a.png" becomes an absolute address.
		return Context.Request.Url.GetLeftPart(UriPartial.Authority) + new System.Web.UI.Control().ResolveUrl(Url);
	}

	public string Content(string Path)
	{
		var Context = System.Web.HttpContext.Current;

		if (Context == null)
			return "";

		// Turns "~/..." into a path under the application's virtual root, without scheme or host.
		var Helper = new UrlHelper(Context.Request.RequestContext);

		return Helper.Content(Path);
	}

	public string ResolveContent(string Path)
	{
		var Context = System.Web.HttpContext.Current;

		if (Context == null)
			return "";

		var Helper = new UrlHelper(Context.Request.RequestContext);
		// Resolving against the request URL makes the result absolute, unlike Content.
		var Url = new Uri(Context.Request.Url, Helper.Content(Path));

		return Url.ToString();
	}

	public string Action(string Action, string Controller)
	{
		var Context = System.Web.HttpContext.Current;

		if (Context == null)
			return "";

		var Helper = new UrlHelper(Context.Request.RequestContext);

		return Helper.Action(Action, Controller, null);
	}

	public string Action(string Action, string Controller, object RouteValues)
	{
		var Context = System.Web.HttpContext.Current;

		if (Context == null)
			return "";

		var Helper = new UrlHelper(Context.Request.RequestContext);

		return Helper.Action(Action, Controller, RouteValues);
	}

	public string ResolveAction(string Action, string Controller)
	{
		var Context = System.Web.HttpContext.Current;

		if (Context == null)
			return "";

		var Helper = new UrlHelper(Context.Request.RequestContext);

		// Passing the request scheme makes UrlHelper return an absolute URL with the host, while
		// Action returns a relative one.
		return Helper.Action(Action, Controller, null, Context.Request.Url.Scheme);
	}

	public string ResolveAction(string Action, string Controller, object RouteValues)
	{
		var Context = System.Web.HttpContext.Current;

		if (Context == null)
			return "";

		var Helper = new UrlHelper(Context.Request.RequestContext);

		return Helper.Action(Action, Controller, RouteValues, Context.Request.Url.Scheme);
	}

	public string AssemblyPath
	{
		get
		{
			// The field caches only a non-null result, so a getter that returns null runs again on
			// every read.
			return _AssemblyPath ?? (_AssemblyPath = GetAssemblyPath());
		}
	}

	public string BuildAssemblyPath(params string[] Paths)
	{
		return BuildPath(AssemblyPath, Paths);
	}


	public string ApplicationPath
	{
		get
		{
			return _ApplicationPath ?? (_ApplicationPath = GetApplicationPath());
		}
	}

	public string BuildApplicationPath(params string[] Paths)
	{
		return BuildPath(ApplicationPath, Paths);
	}

	public string ApplicationDataPath
	{
		get
		{
			return _ApplicationDataPath ?? (_ApplicationDataPath = GetApplicationDataPath());
		}
	}

	public string BuildApplicationDataPath(params string[] Paths)
	{
		return BuildPath(ApplicationDataPath, Paths);
	}

	public string ApplicationUserDataPath
	{
		get
		{
			return _ApplicationUserDataPath ?? (_ApplicationUserDataPath = GetApplicationUserDataPath());
		}
	}

	public string BuildApplicationUserDataPath(params string[] Paths)
	{
		return BuildPath(ApplicationUserDataPath, Paths);
	}

	public string WebApplicationPath
	{
		get
		{
			return _WebApplicationPath ?? (_WebApplicationPath = GetWebApplicationPath());
		}
	}

	public string BuildWebApplicationPath(params string[] Paths)
	{
		return BuildPath(WebApplicationPath, Paths);
	}

	public string WebApplicationDataPath
	{
		get
		{
			return _WebApplicationDataPath ?? (_WebApplicationDataPath = GetWebApplicationDataPath());
		}
	}

	public string BuildWebApplicationDataPath(params string[] Paths)
	{
		return BuildPath(WebApplicationDataPath, Paths);
	}

	public string WebApplicationVirtualPath
	{
		get
		{
			return _WebApplicationVirtualPath ?? (_WebApplicationVirtualPath = GetWebApplicationVirtualPath());
		}
	}

	public string BuildWebApplicationVirtualPath(params string[] Paths)
	{
		return BuildPath(WebApplicationVirtualPath, Paths);
	}

	public string DotNetPath
	{
		get
		{
			return _DotNetPath ?? (_DotNetPath = GetDotNetPath());
		}
	}

	public string BuildDotNetPath(params string[] Paths)
	{
		return BuildPath(DotNetPath, Paths);
	}

	public DateTime AssemblyDate
	{
		get
		{
			return (_AssemblyDate ?? (_AssemblyDate = GetAssemblyDate())).Value;
		}
	}

	/// <summary>
	/// Null and empty segments are skipped: BuildPath(root, "Data", "", "a.txt") gives
	/// root\Data\a.txt. Path.Combine drops everything before a rooted segment.
	/// </summary>
	public string BuildPath(string RootPath, params string[] Paths)
	{
		var Path = RootPath;

		foreach (var AppendPath in Paths)
			if (!string.IsNullOrEmpty(AppendPath))
				Path = System.IO.Path.Combine(Path, AppendPath);

		return Path;
	}

	private string GetAssemblyPath()
	{
		// GetExecutingAssembly here is the assembly containing this code, which need not be the
		// program's own.
		var Assembly = System.Reflection.Assembly.GetExecutingAssembly();

		return Assembly != null ? System.IO.Path.GetDirectoryName(Assembly.Location) : "";
	}

	private string GetApplicationPath()
	{
		var Assembly = System.Reflection.Assembly.GetEntryAssembly();

		// Some hosts, such as ASP.NET, have no entry assembly, so this falls back to AssemblyPath.
		return Assembly != null ? System.IO.Path.GetDirectoryName(Assembly.Location) : AssemblyPath;
	}

	private string GetApplicationDataPath()
	{
		// CommonApplicationData is shared by all users of the machine; ApplicationUserDataPath
		// uses the per-user roaming ApplicationData folder instead.
		return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
	}

	private string GetApplicationUserDataPath()
	{
		return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
	}

	private string GetWebApplicationPath()
	{
		// MapPath turns app-relative virtual paths into physical folders of the hosted web
		// application.
		return HostingEnvironment.MapPath("~/");
	}

	private string GetWebApplicationDataPath()
	{
		return HostingEnvironment.MapPath("~/App_Data/");
	}

	private string GetDotNetPath()
	{
		return RuntimeEnvironment.GetRuntimeDirectory();
	}

	private DateTime GetAssemblyDate()
	{
		try
		{
			// Uses the file's last write time as the date. If the location can't be read, the
			// current time is returned and then cached.
			return File.GetLastWriteTime((_Assembly ?? Assembly.GetExecutingAssembly()).Location);
		}
		catch
		{
			return DateTime.Now;
		}
	}

	private string _AssemblyPath;
	private string _ApplicationPath;
	private string _ApplicationDataPath;
	private string _ApplicationUserDataPath;
	private string _WebApplicationPath;
	private string _WebApplicationDataPath;
	private string _WebApplicationVirtualPath;
	private string _DotNetPath;
	private Assembly _Assembly;
	private DateTime? _AssemblyDate = null;
}

}
