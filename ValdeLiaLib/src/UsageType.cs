namespace ValdeLiaLib
{
    /// <summary>
    /// Values are written as integers in Image lines, so they must not be renumbered.
    /// </summary>
    public enum UsageType
    {
        car = 1,          // Bild der Detailansicht des Autos
        preview = 2,      // Klein. Wird zur Suche angezeigt
        manufacturer = 3, // Hersteller-Logo
        massblatt = 4,    // Scan oder Automarkierung'
        updateinfo = 5    // aeltere Updateinfo

    }
}
