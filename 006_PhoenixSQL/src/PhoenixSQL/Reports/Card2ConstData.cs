/*
 * Wraps the embedded Card2ConstData.rpt layout as a typed ReportDocument. The base ReportClass
 * finds it through the fixed resource names, and the properties return its eight sections and
 * three parameters by position. The section layout has the same shape as ActDetRptDriverCRD, one
 * group with eight sections. The parameter list omits the two DateTime entries, which moves
 * GroupId to a different index. CachedCard2ConstData creates instances for the cache.
 */
namespace PhoenixSQL.Reports
{
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Summary description for Card2ConstData.
    /// </summary>
    public class Card2ConstData : ReportClass
    {
        /// <summary>
        /// Initialises nothing; all exposed objects come from the embedded layout when a property
        /// is read.
        /// </summary>
        public Card2ConstData()
        {
        }

        public override string ResourceName
        {
            get
            {
                // Must equal the embedded .rpt file name so the base class resolves the right
                // resource.
                return "Card2ConstData.rpt";
            }
            // Ignores the assigned value, so the resource name never changes.
            set
            {
                // do nothing
            }
        }

        public override bool NewGenerator
        {
            get
            {
                // Fixed at true; assignments are discarded.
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
                // Namespace-qualified resource name, PhoenixSQL.Reports plus the short name; both
                // must be updated together.
                return "PhoenixSQL.Reports.Card2ConstData.rpt";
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
            get
            {
                // Section indexes 0 to 7 follow the layout's top-to-bottom order. A change in the
                // .rpt's section count or order shifts every later accessor.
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
                // The single group header is at index 3 and its footer at 5, with Section3 between
                // them at 4.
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
                // Last of eight sections, index 7; a layout with fewer sections makes this getter
                // fail.
                return ReportDefinition.Sections[7];
            }
        }


        // ParameterField scope
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CardNumber1
        {
            get
            {
                // Parameters are read by position, 0 to 2, so the .rpt must declare CardNumber1,
                // CardNumber2 and GroupId in that order.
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
        public IParameterField Parameter_GroupId
        {
            get
            {
                // GroupId is at index 2 here because no DateTime parameters precede it. In
                // ActDetRptDriverCRD the same name is at index 4, so the index must match this
                // report's own parameter list.
                return DataDefinition.ParameterFields[2];
            }
        }
    }
}
