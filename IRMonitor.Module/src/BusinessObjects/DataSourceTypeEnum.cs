namespace IRMonitor.Module.BusinessObjects
{
    /// <summary>
    /// What ImportModuleProviderSettings.DataSourceType holds: the index of the MS SQL source picker
    /// (table, view, own SQL query); the other providers always store Sql.
    /// </summary>
    public enum DataSourceTypeEnum
    {
        Table = 0,
        View = 1,
        Sql = 2
    }
}
