/*
 * Wraps the embedded ActDetRptVehicleCRDMulitiUseProduct.rpt layout as a typed ReportDocument. The
 * base ReportClass locates the layout through the fixed resource names, and the properties below
 * return its ten sections and five parameters by index. The layout has two nested group levels, so
 * there is one more header and footer pair than in ActDetRptDriverCRD, while the parameter list is
 * identical. Each accessor reads the current definition on every call.
 * CachedActDetRptVehicleCRDMulitiUseProduct creates instances for the caching layer.
 */
namespace PhoenixSQL.Reports
{
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Summary description for ActDetRptVehicleCRDMulitiUseProduct.
    /// </summary>
    public class ActDetRptVehicleCRDMulitiUseProduct : ReportClass
    {
        /// <summary>
        /// No fields are initialised; everything the class exposes is read from the embedded layout
        /// on demand.
        /// </summary>
        public ActDetRptVehicleCRDMulitiUseProduct()
        {
        }

        public override string ResourceName
        {
            get
            {
                // Must match the embedded file name exactly, including the spelling
                // MulitiUseProduct, or the resource lookup uses a name that does not exist.
                return "ActDetRptVehicleCRDMulitiUseProduct.rpt";
            }
            // The setter accepts and drops any value, keeping the resource name constant.
            set
            {
                // do nothing
            }
        }

        public override bool NewGenerator
        {
            get
            {
                // Returns true regardless of any assignment, since the setter does nothing.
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
                // Full manifest-style name: namespace PhoenixSQL.Reports followed by the file name
                // above; both strings change together if the file or namespace moves.
                return "PhoenixSQL.Reports.ActDetRptVehicleCRDMulitiUseProduct.rpt";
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
                // Indexes run 0 to 9 in layout order, and each property name is tied to one
                // position. If the .rpt gains or loses a section, every later accessor returns a
                // different section.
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
                // GroupHeaderSection1 at 3 opens the outer group and GroupHeaderSection2 at 4
                // opens the inner one.
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2
        {
            get
            {
                // The inner group header sits directly after the outer one, at index 4.
                return ReportDefinition.Sections[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2
        {
            get
            {
                // Footers close in reverse nesting order: the inner GroupFooterSection2 comes
                // first at 6, then the outer GroupFooterSection1 at 7. The numbers in the names
                // therefore do not match ascending indexes.
                return ReportDefinition.Sections[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                // Outer group footer at index 7, after the inner footer at 6 and before Section4
                // at 8.
                return ReportDefinition.Sections[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                // Last section, index 9; a layout with fewer than ten sections makes this getter
                // fail.
                return ReportDefinition.Sections[9];
            }
        }


        // ParameterField scope
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CardNumber1
        {
            get
            {
                // Parameter positions 0 to 4 are the same as in ActDetRptDriverCRD, so the two
                // reports take the same ordered set of values.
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
                // GroupId is read at index 4; the .rpt must keep it as its fifth parameter.
                return DataDefinition.ParameterFields[4];
            }
        }
    }
}
