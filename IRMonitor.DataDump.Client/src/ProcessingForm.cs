using DevExpress.XtraEditors;

namespace IRMonitor.DataDump.Client
{
    /// <summary>
    /// Progress window of the data dump import: the status text names the table being imported and
    /// the bar shows the rows processed out of ##TOTALROWS.
    /// </summary>
    public partial class ProcessingForm : XtraForm
    {
        public ProcessingForm()
        {
            InitializeComponent();
        }
    }
}
