namespace PhoenixSQL.Reports {
    
    /// <summary>
    ///Class is use to create an instance of PumpTotalsByDate report which is exported from CR
    /// </summary>

    public class PumpTotalsByDate : CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public PumpTotalsByDate() {
        }
        
        public override string ResourceName {
            get {
                return "PumpTotalsByDate.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        ///Class is use to check whether the CR exporter is .net exporter or VS IDE exporter. 
        /// The property shows whether it is .net export or VS IDE export
        /// </summary>
        /// <MethodType>property</MethodType>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        ///Class is use to get the fill name of CR Exported .net sourced .rpt file 
        /// </summary>
        /// <MethodType>property</MethodType>
        public override string FullResourceName {
            get {
                return "PhoenixSQL.Reports.PumpTotalsByDate.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        ///Method is use to assinging the exported .rpt section element to ot
        /// this parent class members
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        ///Method is use to assinging the exported .rpt section element to ot
        /// this parent class members
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        ///Method is use to assinging the exported .rpt section element to ot
        /// this parent class members
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>
        ///Method is use to assinging the exported .rpt section element to ot
        /// this parent class members
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        ///Method is use to assinging the exported .rpt section element to ot
        /// this parent class members
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        ///Method is use to assinging the exported .rpt section element to ot
        /// this parent class members
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        /// <summary>
        ///Method is use to assinging the exported .rpt section element to ot
        /// this parent class members
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection5 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        /// <summary>
        ///Method is use to assinging the exported .rpt section element to ot
        /// this parent class members
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        /// <summary>
        ///Method is use to assinging the exported .rpt section element to ot
        /// this parent class members
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>
        ///Method is use to assinging the exported .rpt section element to ot
        /// this parent class members
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2 {
            get {
                return this.ReportDefinition.Sections[9];
            }
        }
        
        /// <summary>
        ///Method is use to assinging the exported .rpt section element to ot
        /// this parent class members
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                return this.ReportDefinition.Sections[10];
            }
        }
        
        /// <summary>
        ///Method is use to assinging the exported .rpt section element to ot
        /// this parent class members
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[11];
            }
        }
        
        /// <summary>
        ///Method is use to assinging the exported .rpt section element to ot
        /// this parent class members
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[12];
            }
        }
        
        /// <summary>
        ///Class is use to assing the rptId value to exported report
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptId {
            get {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        /// <summary>
        ///Class is use to assing the startSiteId value to exported report
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_startSiteId {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        /// <summary>
        ///Class is use to assing the endSiteId value to exported report
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_endSiteId {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        /// <summary>
        ///Class is use to assing the startDate value to exported report
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_startDate {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        /// <summary>
        ///Class is use to assing the endDate value to exported report
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_endDate {
            get {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        /// <summary>
        ///Class is use to assing the GroupId value to exported report
        /// </summary>
        /// <MethodType>property</MethodType>
        [System.ComponentModel.DesignerSerializationVisibility(
         System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_GroupId {
            get {
                return this.DataDefinition.ParameterFields[5];
            }
        }
    }
}
