/*
 * Typed wrapper for the CrystalReport营业情况统计.rpt layout. The inherited ReportClass finds its
 * definition through ResourceName, and Section1 to Section5 read that definition's sections by
 * position. No data source or parameter is set in this class.
 */
namespace 会员管理系统
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.ComponentModel;

    public class CrystalReport营业情况统计 : ReportClass
    {
        public CrystalReport营业情况统计()
        {
        }

        /// <summary>
        /// These attributes keep each section property out of the property grid and out of
        /// designer-generated code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            // Section1 to Section5 map to indexes 0 to 4. Reordering sections in the .rpt changes
            // what each property returns, and Section5 needs the layout to have at least five
            // sections.
            get { return base.ReportDefinition.Sections[0]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get { return base.ReportDefinition.Sections[1]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get { return base.ReportDefinition.Sections[2]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get { return base.ReportDefinition.Sections[3]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get { return base.ReportDefinition.Sections[4]; }
        }

        public override string ResourceName
        {
            // This must match the embedded resource name exactly. The setter ignores assignments,
            // so the layout stays fixed.
            get { return "CrystalReport营业情况统计.rpt"; }
            set
            {
            }
        }
    }
}
