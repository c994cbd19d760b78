// Stand-in for the DevExpress status-bar text item (DevExpress.XtraBars.BarStaticItem): a bar item with a
// caption, hint, glyph and visibility, shown by the status bar like the other bar items; its indents and
// AutoSize Spring set the space the status bar gives it.
namespace DevExpress.XtraBars
{
    public class BarStaticItem : BarItem
    {
        private int leftIndent;
        private int rightIndent;
        private BarStaticItemSize autoSize = BarStaticItemSize.Content;

        public int LeftIndent
        {
            get { return leftIndent; }
            set { leftIndent = value; OnItemChanged(); }
        }

        public int RightIndent
        {
            get { return rightIndent; }
            set { rightIndent = value; OnItemChanged(); }
        }

        public BarStaticItemSize AutoSize
        {
            get { return autoSize; }
            set { autoSize = value; OnItemChanged(); }
        }

        internal override int IndentLeft
        {
            get { return leftIndent; }
        }

        internal override int IndentRight
        {
            get { return rightIndent; }
        }

        internal override bool Spring
        {
            get { return autoSize == BarStaticItemSize.Spring; }
        }
    }
}
