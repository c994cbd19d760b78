/*
 * Bit flags for searching model nodes; combine them with |, so WholeWord | SearchUp equals 5.
 */
using System;

namespace DevExpress.ExpressApp.Win.Core.ModelEditor
{
    [Flags]
    public enum SearchNodeOptions
    {
        None = 0x0,
        WholeWord = 0x1,
        CaseSensative = 0x2,
        SearchUp = 0x4,
    }
}
