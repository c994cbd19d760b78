/*
 * Hidden column settings for group summaries: summary type, summarized field name and a sort order
 * for the summary.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp.Model;
using DevExpress.Data;

namespace DevExpress.ExpressApp.Win.SystemModule {
    public interface IModelColumnWin {
        [Browsable(false)]
        SummaryType GroupSummaryType {get; set;}
        [Browsable(false)]
        String GroupSummaryFieldName {get; set;}
        [Browsable(false)]
        ColumnSortOrder GroupSummarySortOrder { get; set; }
    }
}
