/*
 * Wraps the embedded AddressBook.rpt layout as a typed ReportDocument. It exposes fourteen
 * sections and six parameters by their position in the loaded definition. The layout has four
 * group header and footer pairs, so the section list is longer than in the other reports here, and
 * its positions are less regular. Every getter reads ReportDefinition or DataDefinition afresh on
 * each call. CachedAddressBook builds instances for the caching layer.
 */
namespace PhoenixSQL.Reports
{
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Summary description for AddressBook.
    /// </summary>
    public class AddressBook : ReportClass
    {
        /// <summary>
        /// Keeps no state; the base class works from the resource names returned below.
        /// </summary>
        public AddressBook()
        {
        }

        public override string ResourceName
        {
            get
            {
                // File name of the embedded layout; it must equal the resource's file name.
                return "AddressBook.rpt";
            }
            // Writes are ignored, so the resource name cannot be redirected at run time.
            set
            {
                // do nothing
            }
        }

        public override bool NewGenerator
        {
            get
            {
                // Constant true; nothing a caller assigns changes it.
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
                // Qualified resource name, namespace plus AddressBook.rpt; keep it in step with
                // the short name above.
                return "PhoenixSQL.Reports.AddressBook.rpt";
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
                // Positions 0 to 13 map one-to-one onto the properties in this class. Changing the
                // section order in the .rpt silently shifts the mapping rather than raising an
                // error, unless an index falls past the end.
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
        public Section GroupHeaderSection4
        {
            get
            {
                // GroupHeaderSection4 is at index 3, before GroupHeaderSection1 at 4. The digit in
                // a name says nothing about position; only the index does.
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2
        {
            get
            {
                // Headers continue in order 1, 2, 3 at indexes 4, 5, 6, so four group levels open
                // before Section3 at 7.
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3
        {
            get
            {
                // Footers close in the order 3, 2, 1, 4 at indexes 8 to 11, mirroring the headers
                // opened at 6, 5, 4, 3.
                return ReportDefinition.Sections[8];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection4
        {
            get
            {
                // GroupFooterSection4 is at index 11, the last footer, closing the group whose
                // header is first at index 3.
                return ReportDefinition.Sections[11];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                // Final section at index 13, so the layout needs at least fourteen sections for
                // this getter to succeed.
                return ReportDefinition.Sections[13];
            }
        }


        // ParameterField scope
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_vLastName
        {
            get
            {
                // Parameters are read by position, 0 to 5. Each v-prefixed name stands for
                // whatever the .rpt declares at that index.
                return DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_vFirstName
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_vOrganization
        {
            get
            {
                // vOrganization is read at index 2, after vLastName at 0 and vFirstName at 1.
                return DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_vTitle
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_vCity
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_vUsrChecked
        {
            get
            {
                // vUsrChecked is the sixth and last parameter, index 5; a layout with only five
                // parameters makes this getter fail.
                return DataDefinition.ParameterFields[5];
            }
        }
    }
}
