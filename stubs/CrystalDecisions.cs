// Stand-in for SAP/Business Objects Crystal Reports for .NET (CrystalDecisions.CrystalReports.Engine,
// CrystalDecisions.ReportSource, CrystalDecisions.Shared, CrystalDecisions.Windows.Forms): only the members the
// program's CrystalReport*/CachedCrystalReport* classes and its Form报表* forms use. No .rpt renderer is rebuilt:
// a report keeps the table given to SetDataSource and the texts set with SetParameterValue, and
// CrystalReportViewer shows them (the texts above, the table in a read-only grid).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace CrystalDecisions.Shared
{
	/// <summary>Only named as the type whose assembly holds the toolbox bitmap of the Cached… classes.</summary>
	public class ExportOptions
	{
	}

	/// <summary>The request a cached report is asked a cache key for.</summary>
	public class RequestContext
	{
	}
}

namespace CrystalDecisions.ReportSource
{
	using CrystalDecisions.CrystalReports.Engine;
	using CrystalDecisions.Shared;

	public interface ICachedReport
	{
		bool IsCacheable { get; set; }
		bool ShareDBLogonInfo { get; set; }
		TimeSpan CacheTimeOut { get; set; }
		ReportDocument CreateReport();
		string GetCustomizedCacheKey(RequestContext request);
	}

	public class CachedReportConstants
	{
		public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
	}
}

namespace CrystalDecisions.CrystalReports.Engine
{
	/// <summary>A report section; the stand-in's layout is the five default sections Section1..Section5.</summary>
	public class Section
	{
		private string name;

		internal Section(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return this.name; }
		}
	}

	public class Sections
	{
		private List<Section> list = new List<Section>();

		internal Sections()
		{
			for (int i = 1; i <= 5; i++)
				this.list.Add(new Section("Section" + i));
		}

		public Section this[int index]
		{
			get { return this.list[index]; }
		}

		public int Count
		{
			get { return this.list.Count; }
		}
	}

	public class ReportDefinition
	{
		private Sections sections = new Sections();

		public Sections Sections
		{
			get { return this.sections; }
		}
	}

	public class ReportDocument : Component
	{
		private ReportDefinition reportDefinition = new ReportDefinition();
		private string resourceName;
		internal DataTable table;
		internal List<KeyValuePair<string, string>> texts = new List<KeyValuePair<string, string>>();

		public ReportDefinition ReportDefinition
		{
			get { return this.reportDefinition; }
		}

		public virtual string ResourceName
		{
			get { return this.resourceName; }
			set { this.resourceName = value; }
		}

		/// <summary>The table the report lists.</summary>
		public void SetDataSource(DataTable dataTable)
		{
			this.table = dataTable;
		}

		/// <summary>A text the report shows as "name：value", in the order first set; setting a name again replaces its value.</summary>
		public void SetParameterValue(string name, object val)
		{
			string s = val == null ? "" : val.ToString();
			for (int i = 0; i < this.texts.Count; i++)
			{
				if (this.texts[i].Key == name)
				{
					this.texts[i] = new KeyValuePair<string, string>(name, s);
					return;
				}
			}
			this.texts.Add(new KeyValuePair<string, string>(name, s));
		}
	}

	public class ReportClass : ReportDocument
	{
	}
}

namespace CrystalDecisions.Windows.Forms
{
	using CrystalDecisions.CrystalReports.Engine;

	/// <summary>Shows a ReportDocument: its texts in a label at the top, its table in a read-only grid below.</summary>
	public class CrystalReportViewer : Control
	{
		private Label label;
		private DataGrid dataGrid;
		private object reportSource;

		public CrystalReportViewer()
		{
			this.dataGrid = new DataGrid();
			this.dataGrid.Dock = DockStyle.Fill;
			this.dataGrid.ReadOnly = true;
			this.dataGrid.CaptionVisible = false;
			this.dataGrid.RowHeadersVisible = false;
			this.label = new Label();
			this.label.Dock = DockStyle.Top;
			this.label.AutoSize = true;
			this.label.Padding = new Padding(8);
			// The grid is added first so that the label docks above it.
			this.Controls.Add(this.dataGrid);
			this.Controls.Add(this.label);
		}

		public object ReportSource
		{
			get { return this.reportSource; }
			set
			{
				this.reportSource = value;
				ReportDocument report = value as ReportDocument;
				string s = "";
				if (report != null)
				{
					foreach (KeyValuePair<string, string> t in report.texts)
						s += (s == "" ? "" : "\n") + t.Key + "：" + t.Value;
				}
				this.label.Text = s;
				this.dataGrid.DataSource = report == null ? null : report.table;
			}
		}
	}
}
