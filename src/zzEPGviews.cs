namespace WindowsApplication1
{
    /// <summary>
    /// The views a tray icon double click can open; stored in the settings as its number.
    /// </summary>
    public enum zzEPGviews
    {
        vCsatornafigyelo = 0,
        vMusorfigyelo = 1,
        vMusorujsag = 2,
        vMusorolo = 3
    }
}
