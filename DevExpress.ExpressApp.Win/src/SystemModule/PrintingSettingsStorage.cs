namespace DevExpress.ExpressApp.Win.SystemModule
{
	/// <summary>
	/// Possible Printing Settings Storage modes.
	/// </summary>
    public enum PrintingSettingsStorage
    {
		/// <summary>
		/// Appliation Printing Settings Storage.
		/// </summary>
        Application,
		/// <summary>
		/// View Printing Settings Storage.
		/// </summary>
        View
    }
}
