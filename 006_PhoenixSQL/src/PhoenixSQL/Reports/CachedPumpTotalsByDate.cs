namespace PhoenixSQL.Reports {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    
    /// <summary>
    ///Class is use to create an instance of Cached PumpTotalsByDate report which is exported from CR
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedPumpTotalsByDate : Component, ICachedReport {

        /// <summary>
        /// Lets the Crystal Reports cache create and reuse PumpTotalsByDate documents.
        /// </summary>
        public CachedPumpTotalsByDate() {
        }
        
        ///<summary>
        /// Method is use to  Gets or sets a value indicating if the Report object modifies it's state during generation based on the parameter values. 
        /// For example, when the report filters on a datasource parameter a flag should be set indicating that the report cannot be cached since the filtering occurs 
        /// on the report server and is different based on the values the parameters contain.
        ///</summary>
        /// <returns>true/false</returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                // Fixed at true. The setter discards assignments, so caching cannot be turned off
                // per instance.
                return true;
            }
            set {
            }
        }
        
        ///<summary>
        /// Method is use to  Gets or sets a value indicating if when sharing report definition and document instance should they share logon info. 
        /// Generally you should set this to true, otherwise the cache instances will each have to perform its own logon
        ///</summary>
        /// <returns>true/false</returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                // Fixed at false, so each cached instance performs its own database logon. The
                // setter is ignored.
                return false;
            }
            set {
            }
        }
        
        ///<summary>
        /// Method is use to Gets or sets the time span object representing how old a cache instance can be before the system attempts to create a new instance. 
        /// If set to CachedReportConstants.DEFAULT_TIMEOUT or left unset, the value from CachedReportConstants.DefaultTimeOut will be used
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                // Setter is ignored, so the timeout cannot be changed at runtime.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        ///Method is use to create the cached report document instance which use in parent form 
        /// </summary>
        /// <MethodType>Method</MethodType>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            PumpTotalsByDate rpt = new PumpTotalsByDate();

            // Copying Site lets the new report use the same container services as this component.
            rpt.Site = this.Site;

            return rpt;
        }
        
        ///<summary>
        /// GetCustomizedCacheKey Description. If the parameter values are logged they can be accessed 
        /// from the request paramter.  Example:
        /// CrystalDecisions.Shared.ParameterField pf = ((CrystalDecisions.Shared.ParameterField)(request.ParameterFields["ParamName"])); 
        /// CrystalDecisions.Shared.ParameterDiscreteValue pdv = ((CrystalDecisions.Shared.ParameterDiscreteValue)(pf.CurrentValues[0]));
        /// string key = pdv.Value;
        ///</summary>
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request) {
            // No custom key is supplied, so none of the six report parameters are added to the
            // cache key here.
            String key = null;
            
            return key;
        }
    }
}
