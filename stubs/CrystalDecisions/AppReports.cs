// Stand-in for the parts of the Crystal Reports runtime that the desktop application's typed
// reports (006 PhoenixSQL/Reports: ReportClass wrappers and their ICachedReport components) use.
// A typed report is a ReportDocument whose resource names its template; its sections and
// parameter fields are those of the document (a template here has no sections, only tables).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public partial class ReportDocument
    {
        /// <summary>The container site that a cached report component hands on to its report.</summary>
        public ISite Site { get; set; }

        public DataDefinition DataDefinition
        {
            get { return new DataDefinition(lstParameters); }
        }

        /// <summary>The report as print and export write it; what the viewer shows.</summary>
        internal string ViewText()
        {
            return Render("Viewer");
        }
    }

    public partial class ReportDefinition
    {
        public Sections Sections { get; } = new Sections();
    }

    public class Section
    {
        public string Name { get; internal set; }
    }

    public class Sections
    {
        internal readonly List<Section> Items = new List<Section>();

        public Section this[int index]
        {
            get { return Items[index]; }
        }
    }

    /// <summary>The report's parameter fields, in the order their values were set.</summary>
    public class DataDefinition
    {
        private readonly List<KeyValuePair<string, object>> lstParameters;

        internal DataDefinition(List<KeyValuePair<string, object>> parameters)
        {
            lstParameters = parameters;
        }

        public ParameterFieldDefinitions ParameterFields
        {
            get { return new ParameterFieldDefinitions(lstParameters); }
        }
    }

    public class ParameterFieldDefinitions
    {
        private readonly List<KeyValuePair<string, object>> lstParameters;

        internal ParameterFieldDefinitions(List<KeyValuePair<string, object>> parameters)
        {
            lstParameters = parameters;
        }

        public ParameterFieldDefinition this[int index]
        {
            get { return new ParameterFieldDefinition(lstParameters[index].Key); }
        }
    }

    public class ParameterFieldDefinition : IParameterField
    {
        internal ParameterFieldDefinition(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>A typed report: its class names the template (.rpt) it stands for.</summary>
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
        public virtual string FullResourceName { get; set; }
    }
}

namespace CrystalDecisions.Shared
{
    public interface IParameterField
    {
        string Name { get; }
    }

    /// <summary>The request a cached report's key is made for.</summary>
    public class RequestContext
    {
    }
}

namespace CrystalDecisions.ReportSource
{
    using CrystalDecisions.CrystalReports.Engine;

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }

    public static class CachedReportConstants
    {
        /// <summary>How long a cached report is kept.</summary>
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }
}
