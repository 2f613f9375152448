namespace MelmeVia.WorkbookControlLibrary
{
    /// <summary>
    /// Result of WorkbookControl.InitWorkbookControl. WIE_NEUTRAL_CULTURE_ERR is a warning: the
    /// control is set up with en-US in place of a neutral current culture.
    /// </summary>
    public enum InitError
    {
        WIE_OK = 0,
        WIE_NEUTRAL_CULTURE_ERR = 1,
    }
}
