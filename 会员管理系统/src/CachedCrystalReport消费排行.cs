/*
 * Hands out new CrystalReport消费排行 documents to Crystal's cached-report handling, with a fixed
 * policy: always cacheable, no shared database logon, the shared default timeout, and no custom
 * cache key.
 */
namespace 会员管理系统
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCrystalReport消费排行 : Component, ICachedReport
    {
        public CachedCrystalReport消费排行()
        {
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Each call builds a new report and copies this component's Site into it, so a
            // designer host also reaches the report.
            return new CrystalReport消费排行 { Site = base.Site };
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Null for every request, so this class adds nothing to any cache key.
            return null;
        }

        public virtual bool IsCacheable
        {
            get { return true; }
            // This setter and the two below discard any assigned value, so the getters' fixed
            // answers always hold.
            set
            {
            }
        }

        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set
            {
            }
        }

        public virtual TimeSpan CacheTimeOut
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set
            {
            }
        }
    }
}
