using System;
using System.Runtime.InteropServices;

/// <summary>A date-time as days since 30 Dec 1899, the time of day as the fraction.</summary>
internal struct SCDateTime
{
    internal double m_dt;
}

internal struct c_FASTTemplateUnit
{
}

internal struct c_FASTTemplate
{
}

/// <summary>
/// The window that holds the workbook control: the control's host window (handle at offset 32)
/// and, at offset 120, a GCHandle slot referring to the WorkbookControl.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 128)]
internal struct c_ManagedWorkbook
{
}

internal partial class Module1
{
    /// <summary>
    /// A date-time as days since 30 Dec 1899 with the time of day as the fraction, the scale of
    /// COleDateTime; before that day the fraction counts away from zero (-1.25 is 29 Dec 1899 06:00).
    /// </summary>
    internal static double YMDHMS_MS_DATETIME(int Year, int Month, int Day, int Hour, int Minute, int Second, int Millisecond)
    {
        double days = (new DateTime(Year, Month, Day) - new DateTime(1899, 12, 30)).TotalDays;
        double time = (((Hour * 60.0 + Minute) * 60.0 + Second) * 1000.0 + Millisecond) / 86400000.0;
        return days >= 0 ? days + time : days - time;
    }

    /// <summary>Copy constructor.</summary>
    internal static unsafe c_FASTTemplateUnit* abif(c_FASTTemplateUnit* b, c_FASTTemplateUnit* unit)
    {
        *b = *unit;
        return b;
    }

    /// <summary>Copy constructor.</summary>
    internal static unsafe c_FASTTemplate* abik(c_FASTTemplate* b, c_FASTTemplate* template)
    {
        *b = *template;
        return b;
    }
}
