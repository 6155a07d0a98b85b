/*
 * Abstract base that opens connections and creates LINQ to SQL data contexts from a connection
 * string that derived classes supply through BuildConnectionString. Derived classes can build that
 * string by parsing data-link text with the helpers below, which keep name=value pairs and filter
 * them by lists of lowercase names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Alvimex.Data.Providers;

namespace Alvimex.Data
{
    public abstract class CDatabase
    {
        private string _ConnectionString;

        /// <summary>
        /// Built on first read and cached, so BuildConnectionString runs again only while it keeps
        /// returning null.
        /// </summary>
        public string ConnectionString
            { get { return _ConnectionString ?? (_ConnectionString = BuildConnectionString()); } }

        protected abstract string BuildConnectionString();
        public CProvider Provider { get; private set; }

        protected CDatabase(CProvider Provider)
        {
            this.Provider = Provider;
        }
        public IDbConnection CreateConnection() { return CreateConnection(ConnectionString); }
        public IDbConnection CreateConnection(string ConnectionString)
        {
            var TheConnection = Provider.CreateConnection(ConnectionString);
            // The connection is returned already open and the caller must dispose it. A null from
            // the provider is passed through without being opened.
            if(TheConnection != null) TheConnection.Open();
            return TheConnection;
        }
        public T CreateDataContext<T>() where T : DataContext
        {
            // T must have a public constructor taking one string, or Activator throws
            // MissingMethodException.
            return (T)Activator.CreateInstance(typeof(T), ConnectionString);
        }
        protected string BuildConnectionStringFromDataLink(string FileName) { return BuildConnectionStringFromDataLink(FileName, null, null); }
        protected string BuildConnectionStringFromDataLink(string FileName, IEnumerable<string> IncludedNames, IEnumerable<string> ExcludedNames)
        { return BuildConnectionStringFromDataLinkString(File.ReadAllText(FileName), IncludedNames, ExcludedNames); }
        protected string BuildConnectionStringFromDataLinkString(string String)
        { return BuildConnectionStringFromDataLinkString(String, null, null); }
        protected string BuildConnectionStringFromDataLinkString(string String, IEnumerable<string> IncludedNames, IEnumerable<string> ExcludedNames)
        {
            var NamePattern = "(?<Name>[^;=\"]*)";
            var ValuePattern1 = "[^;=\"]*";
            var ValuePattern2 = "\"([^\"]|\"\")*\"";
            var ValuePattern = "(?<Value>(" + ValuePattern1 + "|" + ValuePattern2 + "))";
            var Pair = "(" + NamePattern + "\\s*=\\s*" + ValuePattern + ")";
            // A line matches only if it is entirely name=value pairs separated by semicolons. A
            // quoted value such as "a;b" may contain semicolons, and a doubled quote stands for a
            // literal quote.
            var Pattern = "^" + Pair + "(\\s*;\\s*" + Pair + ")*$";
            var LineRegex = new Regex(Pattern);
            var SB = new StringBuilder();
            foreach(var Line in String.Split(new[] { "\n" }, StringSplitOptions.None))
            {
                var TrimmedLine = Line.Trim();
                // Skips section headers such as [oledb] and comment lines.
                if(TrimmedLine.StartsWith("[") || TrimmedLine.StartsWith(";")) continue;
                var LineMatch = LineRegex.Match(TrimmedLine); 
                if(!LineMatch.Success) continue;
                var TheNameGroup = LineMatch.Groups["Name"]; 
                if(TheNameGroup == null) continue;
                var TheValueGroup = LineMatch.Groups["Value"]; 
                if(TheValueGroup == null) continue;
                // Each pair adds one capture to both the Name and Value groups, so index i of each
                // group belongs to the same pair.
                for(int Index = 0, Count = Math.Min(TheNameGroup.Captures.Count, TheValueGroup.Captures.Count); Index < Count; Index++)
                {
                    var TheName = TheNameGroup.Captures[Index].Value.Trim(); if(string.IsNullOrEmpty(TheName)) continue;
                    var LowerTheName = TheName.ToLower();
                    // Names are compared in lowercase, so the filter lists must hold lowercase
                    // names.
                    if(IncludedNames != null && !IncludedNames.Contains(LowerTheName)) { continue; }
                    if(ExcludedNames != null && ExcludedNames.Contains(LowerTheName)) { continue; }
                    // The provider key is dropped only when no filter lists are given at all.
                    if(IncludedNames==null && ExcludedNames==null && LowerTheName=="provider") { continue; }
                    var TheValue = TheValueGroup.Captures[Index].Value.Trim();
                    if(SB.Length > 0) SB.Append(";");
                    // The name keeps its original casing, and quoted values keep their quotes. For
                    // example, the lines Provider=X and "Data Source=srv; Initial Catalog=db"
                    // yield Data Source=srv;Initial Catalog=db.
                    SB.Append(TheName + "=" + TheValue);
                }
            }
            return SB.ToString();
        }
    }
}
