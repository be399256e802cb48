// Stand-in for the PreciseLocale native plug-in: the device language comes from the process's UI culture
using System.Globalization;

public static class PreciseLocale
{
    // The language code, e.g. "tr".
    public static string GetLanguage()
    {
        return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
    }

    // Language and region, e.g. "tr_TR".
    public static string GetLanguageID()
    {
        return CultureInfo.CurrentUICulture.Name.Replace('-', '_');
    }
}
