/*
 * Ties the Crystal Reports layout embedded as ActDetBySiteForVehicle.rpt to a typed ReportClass,
 * so code can use the report without naming the resource itself. The resource-name properties tell
 * the Crystal engine where the layout lives. Their setters discard any assignment, so the report
 * cannot be pointed at another resource through them. The remaining properties are shortcuts into
 * the loaded report. Twelve section accessors index ReportDefinition.Sections and six parameter
 * accessors index DataDefinition.ParameterFields, each by a fixed position that must match the
 * order inside the .rpt.
 */
namespace PhoenixSQL.Reports
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Imaging;
    using System.Resources;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.ComponentModel.Design;
    
    
    /// <summary>
    /// Instances are created directly or by CachedActDetBySiteForVehicle.CreateReport in the same
    /// namespace.
    /// </summary>
    public class ActDetBySiteForVehicle : ReportClass
    {
        
        /// <summary>
        /// The constructor does no work; loading the layout is left to ReportClass, which uses the
        /// resource names below.
        /// </summary>
        public ActDetBySiteForVehicle()
        {
        }
        
        public override string ResourceName
        {
            get
            {
                // The short name is the .rpt file name alone and must stay equal to the last
                // segment of FullResourceName.
                return "ActDetBySiteForVehicle.rpt";
            }
            // Assignments are ignored, so the getter's constant is the only value the engine ever
            // reads.
            set
            {
                // do nothing
            }
        }
        
        public override bool NewGenerator
        {
            get
            {
                // Always true; the setter below discards any attempt to change it.
                return true;
            }
            set
            {
                // do nothing
            }
        }
        
        public override string FullResourceName
        {
            get
            {
                // The full name joins namespace, folder and file name in the way embedded
                // resources are named. Renaming the namespace or moving the .rpt without updating
                // this string means the embedded layout is no longer found under it.
                return "PhoenixSQL.Reports.ActDetBySiteForVehicle.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Gets the Detail section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Each section accessor returns whatever section sits at its hard-coded index. If
                // sections are added, removed or reordered in the report designer, these indexes
                // point at different sections and the property names no longer match their
                // contents.
                return ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// Gets the ReportHeader section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// Gets the PageHeader section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>
        /// Gets the GroupHeader1 section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                // Group header accessors are not in numeric order: GroupHeaderSection3 reads index
                // 4 and GroupHeaderSection2 reads index 6. The index follows section order in the
                // layout, not the group number in the name.
                return ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Gets the GroupHeader3 section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Gets the GroupHeader4 section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        
        /// <summary>
        /// Gets the GroupHeader2 section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        
        /// <summary>
        /// Gets the PageFooter section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }
        
        /// <summary>
        /// Gets the GroupFooter2 section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                // Group footers run the other way: GroupFooterSection2 reads index 8, before
                // GroupFooterSection1 at index 9.
                return ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>
        /// Gets the GroupFooter1 section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooter section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }
        
        /// <summary>
        /// Gets the Note section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Index 11 is the highest section index used, so the layout must hold at least
                // twelve sections. With fewer, this getter fails with an out-of-range index.
                return ReportDefinition.Sections[11];
            }
        }
        
        /// <summary>
        /// Parameter accessors return entries of DataDefinition.ParameterFields by positions 0 to
        /// 5. The name in each property is not used to find the field, so the order of parameters
        /// in the .rpt decides which one each property returns.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_rptId
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_startSiteId
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_endSiteId
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_startDate
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_endDate
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }
        
        /// <summary>
        /// Index 5 is the highest parameter index, so the report must define at least six
        /// parameters for every accessor to resolve.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_GroupId
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }
    }
}
