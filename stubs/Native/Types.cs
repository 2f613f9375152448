// Stand-in for the Windows API and MFC/ATL/CRT/STL that the host program ran on: the native types
// that Module1 names, laid out as large as the offsets that it reads.
using System.Runtime.InteropServices;

/// <summary>
/// This CWnd has no members, only a size, and the same goes for the other size-only structs here.
/// MFC's CWnd has fields such as m_hWnd and virtual methods.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CWnd { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CDialog { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CButton { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CListBox { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CComboBox { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CEdit { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CScrollBar { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CMDIChildWnd { }
[StructLayout(LayoutKind.Sequential, Size = 280)] internal struct CMDIFrameWnd { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CMenu { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CDC { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CGdiObject { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CBrush { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CPen { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CFont { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CBitmap { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CRgn { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CImageList { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CRect { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CPoint { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CSize { }
/// <summary>Elements (4-byte slots) at offset 4, count at 8, allocated size at 12.</summary>
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CStringArray { }
/// <summary>Mode at offset 24 (bit 0 set: loading), then the byte buffer it reads or writes.</summary>
[StructLayout(LayoutKind.Explicit, Size = 48)]
internal unsafe struct CArchive
{
    [FieldOffset(24)] internal int m_nMode;
    /// <summary>
    /// MFC's CArchive has no m_nLength, m_nPosition or m_lpBuffer fields. It moves through its
    /// buffer with m_lpBufCur, m_lpBufMax and m_lpBufStart and fills it from a CFile, and this
    /// layout has no file.
    /// </summary>
    [FieldOffset(28)] internal int m_nLength;
    [FieldOffset(32)] internal int m_nPosition;
    [FieldOffset(40)] internal byte* m_lpBuffer;
}
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CWinApp { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CWaitCursor { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CDataExchange { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CDllIsolationWrapperBase { }
internal struct HWND__ { internal int unused; }
internal struct HMENU__ { internal int unused; }
internal struct HDC__ { internal int unused; }
internal struct HBRUSH__ { internal int unused; }
internal struct HPEN__ { internal int unused; }
internal struct HRGN__ { internal int unused; }
internal struct HBITMAP__ { internal int unused; }
internal struct HICON__ { internal int unused; }
internal struct HINSTANCE__ { internal int unused; }
internal struct _IMAGELIST { internal int unused; }
internal struct tagRECT { internal int left, top, right, bottom; }
internal struct tagPOINT { internal int x, y; }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct tagMENUITEMINFOA { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct tagSCROLLINFO { }
[StructLayout(LayoutKind.Sequential, Size = 56)] internal struct tagTEXTMETRICA { }
[StructLayout(LayoutKind.Sequential, Size = 60)] internal struct tagLOGFONTA { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct tagLOGBRUSH { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct tagCREATESTRUCTA { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct tagMINMAXINFO { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct tagBITMAP { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _GUID { }
/// <summary>A GCHandle slot (4 bytes).</summary>
internal struct ui { internal int handle; }
internal struct uj { internal int handle; }
internal struct xh { internal int handle; }
/// <summary>Small arrays: elements at offset 4, count at 8, allocated size at 12.</summary>
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct vc { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct vi { }

namespace ATL
{
    /// <summary>
    /// m_str is an int here, but ATL's CComBSTR holds a BSTR, which is a pointer and takes 8 bytes
    /// in a 64-bit process.
    /// </summary>
    internal struct CComBSTR { internal int m_str; }
    /// <summary>The date as a double, status at offset 8.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct COleDateTime { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct COleDateTimeSpan { }
    /// <summary>A string: its characters' address.</summary>
    internal unsafe struct bb { internal sbyte* m_pszData; }
    internal unsafe struct bd { internal sbyte* m_pszData; }

    namespace _ATL_SAFE_ALLOCA_IMPL
    {
        /// <summary>The head of a list of allocated blocks, each behind an 8-byte node.</summary>
        internal struct bc
        {
            internal int m_pHead;

            [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CAtlSafeAllocBufferNode { }
        }
    }
}

namespace a
{
    internal unsafe struct dl { internal fixed sbyte buffer[128]; }
    internal unsafe struct dq { internal fixed sbyte buffer[32]; }
    internal unsafe struct eg { internal fixed sbyte buffer[256]; }
    internal unsafe struct eo { internal fixed sbyte buffer[8]; }
    internal unsafe struct rs { internal fixed sbyte buffer[2048]; }
}

namespace std
{
    internal struct ms { }
    internal struct mf { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ll { }
    internal struct lq { internal int first; internal c_FASTTemplate second; }
    internal struct qb { internal int first; internal c_FASTTemplate second; }
    internal struct ga { internal int ptr; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct gf { }
    internal struct gg { internal int first, last; }
    internal struct pz { internal int first, last; }
    internal struct _Nonscalar_ptr_iterator_tag { }
}

namespace Microsoft.VisualC.MFC
{
    /// <summary>The MFC host of a WinForms control: a CWnd (handle at 32) with its site at 108.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 120)] internal struct xi { }
    /// <summary>The events helper's GCHandle at offset 240.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 248)] internal struct CWinFormsControlSite { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CControlCreationInfoEx { }

    internal class CWinFormsEventsHelper
    {
        internal System.Windows.Forms.Control m_pControl;
    }
}
