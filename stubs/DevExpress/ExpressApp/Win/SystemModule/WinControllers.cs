// Stand-in for the DevExpress XAF framework (not available here): the Windows Forms system module, which the
// program's modules require.
namespace DevExpress.ExpressApp.Win.SystemModule
{
    public sealed class SystemWindowsFormsModule : ModuleBase
    {
    }
}
