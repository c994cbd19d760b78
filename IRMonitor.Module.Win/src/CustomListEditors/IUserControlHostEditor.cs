namespace IRMonitor.Module.Win.CustomListEditors
{
    /// <summary>
    /// A panel hosted by UserControlHostEditor; it loads its own data when asked.
    /// </summary>
    public interface IUserControlHostEditor
    {
        void RefreshData();
    }
}
