/*
 * Wraps one embedded Crystal Reports layout as a typed ReportDocument. The base ReportClass finds
 * the .rpt through the two resource names returned here. The section and parameter properties then
 * hand back objects from the loaded definition by position. Each getter reads ReportDefinition or
 * DataDefinition on every call, so all of them depend on the embedded layout keeping its eight
 * sections and five parameters in the order indexed below. CachedActDetRptDriverCRD creates
 * instances of this class for the cache.
 */
namespace PhoenixSQL.Reports
{
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Summary description for ActDetRptDriverCRD.
    /// </summary>
    public class ActDetRptDriverCRD : ReportClass
    {
        /// <summary>
        /// Holds no state of its own; the layout comes from the embedded resource named by the
        /// overrides below.
        /// </summary>
        public ActDetRptDriverCRD()
        {
        }

        public override string ResourceName
        {
            get
            {
                // Short file name of the embedded .rpt; it has to match the resource's file name.
                return "ActDetRptDriverCRD.rpt";
            }
            // Assigned values are discarded, so the name stays fixed whatever a caller sets.
            set
            {
                // do nothing
            }
        }

        public override bool NewGenerator
        {
            get
            {
                // Fixed at true; the setter below ignores any value written to it.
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
                // Namespace-qualified form of the name above: PhoenixSQL.Reports plus
                // ActDetRptDriverCRD.rpt. Moving the .rpt or renaming the namespace means changing
                // both strings together.
                return "PhoenixSQL.Reports.ActDetRptDriverCRD.rpt";
            }
            set
            {
                // do nothing
            }
        }

        // Section scope
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            // Section accessors use positions in the layout's section list, from 0 for Section1 to
            // 7 for Section5. Reordering, adding or removing a section in the .rpt shifts which
            // object each property returns, and an index past the end fails.
            get
            {
                return ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get
            {
                // The one group header is at index 3, and its matching GroupFooterSection1 is two
                // positions later at 5, with Section3 between them at 4.
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }


        // ParameterField scope
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CardNumber1
        {
            // Parameter accessors index DataDefinition.ParameterFields by position, 0 through 4
            // here, so they rely on the .rpt declaring its parameters in exactly this order.
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CardNumber2
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DateTime1
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DateTime2
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_GroupId
        {
            get
            {
                // GroupId is the fifth parameter here, at index 4. Card2ConstData reads a
                // parameter of the same name at index 2, so these accessors cannot be copied
                // between report classes unchanged.
                return DataDefinition.ParameterFields[4];
            }
        }
    }
}
