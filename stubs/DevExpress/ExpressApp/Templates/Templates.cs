// Stand-in for the DevExpress XAF framework (not available here): template contracts.
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Templates
{
    /// <summary>What a window template offers the window's controllers.</summary>
    public interface IWindowTemplate
    {
        void SetCaption(string caption);
        void SetStatus(ICollection<string> statusMessages);
    }

    public enum ActionItemPaintStyle { Default, Caption, CaptionAndImage, Image }

    /// <summary>A context menu of a list editor; the stand-in's editors have none.</summary>
    public interface IContextMenuTemplate { }
}
