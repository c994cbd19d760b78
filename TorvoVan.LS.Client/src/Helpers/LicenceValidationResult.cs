namespace TorvoVan.LS.Client.Helpers
{
    /// <summary>
    /// Vysledek overeni licence (ClientLicenseHelper.IsLicenceValid).
    /// Druhe jmeno stavu je jmeno, pod kterym ho osetruje aplikace.
    /// </summary>
    public enum LicenceValidationResult
    {
        Valid,
        NoAnyLicence,
        Expired,
        LastCheckThreshold,
        ActivatedOnAnotherPC,
        Cancelled,

        NotActivated = NoAnyLicence,
        Invalid = LastCheckThreshold,
        InvalidUser = ActivatedOnAnotherPC,
        Suspended = Cancelled
    }
}
