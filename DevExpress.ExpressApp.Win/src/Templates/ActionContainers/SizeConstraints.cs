/*
 * Bit flags in which LockSize (0x3) is LockWidth | LockHeight, so HasFlag(LockWidth) is true for
 * LockSize.
 */
using System;

namespace DevExpress.ExpressApp.Win.Templates.ActionContainers
{
    [Flags]
    public enum SizeConstraints
    {
        None        = 0x0,
        LockWidth   = 0x1,
        LockHeight  = 0x2,
        LockSize    = 0x3
    }
}
