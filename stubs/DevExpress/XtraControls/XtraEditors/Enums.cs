// Stand-in for the DevExpress controls (DevExpress.XtraEditors enumerations used by the label settings).
namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

    public enum LineLocation { Default, Top, Bottom, Left, Right, Center }
}
