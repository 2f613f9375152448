using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	internal static unsafe int SendMessage(CWnd* b, uint message, uint wParam, int lParam)
	{
		// The window handle is read from offset 32 of the window object. All the window-based
		// wrappers here depend on that layout.
		return SendMessageA(*(HWND__**)((byte*)b + 32), message, wParam, lParam);
	}

	internal static unsafe int GetMenuItemInfo(CMenu* b, uint uItem, tagMENUITEMINFOA* lpMenuItemInfo, int fByPos)
	{
		// Menu handles are read from offset 4 of the menu object.
		return GetMenuItemInfoA(*(HMENU__**)((byte*)b + 4), uItem, fByPos, lpMenuItemInfo);
	}

	internal static unsafe int IsZoomed(CWnd* b)
	{
		return IsZoomed(*(HWND__**)((byte*)b + 32));
	}

	internal static unsafe int DeleteMenu(CMenu* b, uint nPosition, uint nFlags)
	{
		return DeleteMenu(*(HMENU__**)((byte*)b + 4), nPosition, nFlags);
	}

	internal static unsafe int RemoveMenu(CMenu* b, uint nPosition, uint nFlags)
	{
		return RemoveMenu(*(HMENU__**)((byte*)b + 4), nPosition, nFlags);
	}

	/// <summary>
	/// Half of gvq, for example 2 gives 1. A stale gvq leaves this value stale too.
	/// </summary>
	internal static void UpdateGvg()
	{
		global::Module1.gvg = global::Module1.gvq * 0.5;
	}

	/// <summary>
	/// Scales by 0.001. For example, gvq = 2 gives gvi = 0.002. Run this after UpdateGvq, and run
	/// UpdateGvk after this.
	/// </summary>
	internal static void UpdateGvi()
	{
		global::Module1.gvi = global::Module1.gvq * 0.001;
	}

	internal static void UpdateGvk()
	{
		global::Module1.gvk = global::Module1.gvi * 0.5;
	}

	/// <summary>
	/// Multiplying by 0.016666666666666666 divides by 60. For example, 120 gives 2. The chained
	/// updates then divide by 60 again. Each source must be updated before the values derived from
	/// it.
	/// </summary>
	internal static void UpdateGvo()
	{
		global::Module1.gvo = global::Module1.gvn * 0.016666666666666666;
	}

	/// <summary>
	/// Depends on gvo, so UpdateGvo must run first. For example, gvn = 7200 gives gvo = 120 and gvq
	/// = 2.
	/// </summary>
	internal static void UpdateGvq()
	{
		global::Module1.gvq = global::Module1.gvo * 0.016666666666666666;
	}

	internal static void UpdateGvs()
	{
		global::Module1.gvs = global::Module1.gvq * 0.5;
	}

	internal static unsafe int OnCreate(CWnd* b, tagCREATESTRUCTA* lpCreateStruct)
	{
		return abip(b);
	}

	internal static void UpdateHdo()
	{
		global::Module1.hdo = global::Module1.hej * 0.016666666666666666;
	}

	internal static void UpdateHdq()
	{
		global::Module1.hdq = global::Module1.hdo * 0.5;
	}

	/// <summary>
	/// hej comes from hei here, and hdo is derived from hej. Update in the order hej, hdo, hdq.
	/// </summary>
	internal static void UpdateHej()
	{
		global::Module1.hej = global::Module1.hei * 0.016666666666666666;
	}

	internal static unsafe void RemoveAll(CStringArray* b)
	{
		// A count of -1 passed together with start 0 is used to remove every element.
		abjo(b, 0, -1);
	}

	internal static unsafe int CopyFile(sbyte* lpExistingFileName, sbyte* lpNewFileName, int bFailIfExists)
	{
		return CopyFileA(lpExistingFileName, lpNewFileName, bFailIfExists);
	}

	internal static unsafe long time(long* _Time)
	{
		return _time64(_Time);
	}

	internal static void UpdateHgg()
	{
		global::Module1.hgg = global::Module1.hgf * 0.016666666666666666;
	}

	internal static void UpdateHgi()
	{
		global::Module1.hgi = global::Module1.hgg * 0.016666666666666666;
	}

	internal static void UpdateHgk()
	{
		global::Module1.hgk = global::Module1.hgi * 0.5;
	}

	internal static void UpdateHgx()
	{
		global::Module1.hgx = global::Module1.hhh * 0.5;
	}

	internal static void UpdateHgz()
	{
		global::Module1.hgz = global::Module1.hhh * 0.001;
	}

	internal static void UpdateHhb()
	{
		global::Module1.hhb = global::Module1.hgz * 0.5;
	}

	internal static void UpdateHhf()
	{
		global::Module1.hhf = global::Module1.hhe * 0.016666666666666666;
	}

	internal static void UpdateHhh()
	{
		global::Module1.hhh = global::Module1.hhf * 0.016666666666666666;
	}

	internal static void UpdateHhj()
	{
		global::Module1.hhj = global::Module1.hhh * 0.5;
	}

	internal static void UpdateHnv()
	{
		global::Module1.hnv = global::Module1.hof * 0.5;
	}

	internal static void UpdateHnx()
	{
		global::Module1.hnx = global::Module1.hof * 0.001;
	}

	internal static void UpdateHnz()
	{
		global::Module1.hnz = global::Module1.hnx * 0.5;
	}

	internal static void UpdateHod()
	{
		global::Module1.hod = global::Module1.hoc * 0.016666666666666666;
	}

	internal static void UpdateHof()
	{
		global::Module1.hof = global::Module1.hod * 0.016666666666666666;
	}

	internal static void UpdateHoh()
	{
		global::Module1.hoh = global::Module1.hof * 0.5;
	}

	internal static void UpdateHtx()
	{
		global::Module1.htx = global::Module1.huh * 0.5;
	}

	internal static void UpdateHtz()
	{
		global::Module1.htz = global::Module1.huh * 0.001;
	}

	internal static void UpdateHub()
	{
		global::Module1.hub = global::Module1.htz * 0.5;
	}

	internal static void UpdateHuf()
	{
		global::Module1.huf = global::Module1.hue * 0.016666666666666666;
	}

	internal static void UpdateHuh()
	{
		global::Module1.huh = global::Module1.huf * 0.016666666666666666;
	}

	internal static void UpdateHuj()
	{
		global::Module1.huj = global::Module1.huh * 0.5;
	}

	internal static void UpdateHxu()
	{
		global::Module1.hxu = global::Module1.hye * 0.5;
	}

	internal static void UpdateHxw()
	{
		global::Module1.hxw = global::Module1.hye * 0.001;
	}

	internal static void UpdateHxy()
	{
		global::Module1.hxy = global::Module1.hxw * 0.5;
	}

	internal static void UpdateHyc()
	{
		global::Module1.hyc = global::Module1.hyb * 0.016666666666666666;
	}

	internal static void UpdateHye()
	{
		global::Module1.hye = global::Module1.hyc * 0.016666666666666666;
	}

	internal static void UpdateHyg()
	{
		global::Module1.hyg = global::Module1.hye * 0.5;
	}

	internal static void UpdateIat()
	{
		global::Module1.iat = global::Module1.ibd * 0.5;
	}

	internal static void UpdateIav()
	{
		global::Module1.iav = global::Module1.ibd * 0.001;
	}

	internal static void UpdateIax()
	{
		global::Module1.iax = global::Module1.iav * 0.5;
	}

	internal static void UpdateIbb()
	{
		global::Module1.ibb = global::Module1.iba * 0.016666666666666666;
	}

	internal static void UpdateIbd()
	{
		global::Module1.ibd = global::Module1.ibb * 0.016666666666666666;
	}

	internal static void UpdateIbf()
	{
		global::Module1.ibf = global::Module1.ibd * 0.5;
	}

	internal static void UpdateIex()
	{
		global::Module1.iex = global::Module1.ifh * 0.5;
	}

	internal static void UpdateIez()
	{
		global::Module1.iez = global::Module1.ifh * 0.001;
	}

	internal static void UpdateIfb()
	{
		global::Module1.ifb = global::Module1.iez * 0.5;
	}

	internal static void UpdateIff()
	{
		global::Module1.iff = global::Module1.ife * 0.016666666666666666;
	}

	internal static void UpdateIfh()
	{
		global::Module1.ifh = global::Module1.iff * 0.016666666666666666;
	}

	internal static void UpdateIfj()
	{
		global::Module1.ifj = global::Module1.ifh * 0.5;
	}

	internal static void UpdateIjv()
	{
		global::Module1.ijv = global::Module1.ikf * 0.5;
	}

	internal static void UpdateIjx()
	{
		global::Module1.ijx = global::Module1.ikf * 0.001;
	}

	internal static void UpdateIjz()
	{
		global::Module1.ijz = global::Module1.ijx * 0.5;
	}

	internal static void UpdateIkd()
	{
		global::Module1.ikd = global::Module1.ikc * 0.016666666666666666;
	}

	internal static void UpdateIkf()
	{
		global::Module1.ikf = global::Module1.ikd * 0.016666666666666666;
	}

	internal static void UpdateIkh()
	{
		global::Module1.ikh = global::Module1.ikf * 0.5;
	}

	internal static unsafe uint GetMenuState(CMenu* b, uint nID, uint nFlags)
	{
		return GetMenuState(*(HMENU__**)((byte*)b + 4), nID, nFlags);
	}

	internal static unsafe void Clear(CComboBox* b)
	{
		SendMessageA(*(HWND__**)((byte*)b + 32), 771u, 0u, 0);
	}

	internal static unsafe int GetSel(CListBox* b, int nIndex)
	{
		return SendMessageA(*(HWND__**)((byte*)b + 32), 391u, (uint)nIndex, 0);
	}

	/// <summary>
	/// A null font sends handle 0. Otherwise the handle is read from offset 4 of the font object.
	/// </summary>
	internal static unsafe void SetFont(CWnd* b, CFont* pFont, int bRedraw)
	{
		uint c;
		if (pFont == null)
		{
			c = 0u;
		}
		else
		{
			c = *(uint*)((byte*)pFont + 4);
		}
		SendMessageA(*(HWND__**)((byte*)b + 32), 48u, c, bRedraw);
	}

	internal static unsafe HWND__* GetNextWindow(HWND__* hWnd, uint nDirection)
	{
		return GetWindow(hWnd, nDirection);
	}

	internal static unsafe CWnd* GetWindow(CWnd* b, uint nFlag)
	{
		return abin(GetWindow(*(HWND__**)((byte*)b + 32), nFlag));
	}

	internal static unsafe CWnd* GetParent(CWnd* b)
	{
		return abin(GetParent(*(HWND__**)((byte*)b + 32)));
	}

	internal static unsafe int SetSel(CListBox* b, int nIndex, int bSelect)
	{
		return SendMessageA(*(HWND__**)((byte*)b + 32), 389u, (uint)bSelect, nIndex);
	}

	internal static unsafe int FindStringExact(CListBox* b, int nIndexStart, sbyte* lpszFind)
	{
		return SendMessageA(*(HWND__**)((byte*)b + 32), 418u, (uint)nIndexStart, (int)lpszFind);
	}

	internal static unsafe int InsertString(CComboBox* b, int nIndex, sbyte* lpszString)
	{
		return SendMessageA(*(HWND__**)((byte*)b + 32), 330u, (uint)nIndex, (int)lpszString);
	}

	internal static unsafe int DeleteString(CComboBox* b, uint nIndex)
	{
		return SendMessageA(*(HWND__**)((byte*)b + 32), 324u, nIndex, 0);
	}

	internal static void UpdateIye()
	{
		global::Module1.iye = global::Module1.iyk * 0.5;
	}

	internal static void UpdateIyi()
	{
		global::Module1.iyi = global::Module1.iyh * 0.016666666666666666;
	}

	internal static void UpdateIyk()
	{
		global::Module1.iyk = global::Module1.iyi * 0.016666666666666666;
	}

	internal static unsafe void SetLimitText(CEdit* b, uint nMax)
	{
		SendMessageA(*(HWND__**)((byte*)b + 32), 197u, nMax, 0);
	}

	internal static void UpdateIzi()
	{
		global::Module1.izi = global::Module1.izh * 0.016666666666666666;
	}

	internal static void UpdateIzk()
	{
		global::Module1.izk = global::Module1.izi * 0.016666666666666666;
	}

	internal static unsafe void SetSize(CSize* b, int CX, int CY)
	{
		*(int*)b = CX;
		*(int*)((byte*)b + 4) = CY;
	}

	/// <summary>
	/// Stores the raw day value and resets the status at offset 8 to 0, so a previously invalid
	/// date becomes valid again. No range check is made here.
	/// </summary>
	internal static unsafe ATL.COleDateTime* AssignDate(ATL.COleDateTime* b, double dtSrc)
	{
		*(double*)b = dtSrc;
		*(int*)((byte*)b + 8) = 0;
		return b;
	}

	internal static void UpdateJbk()
	{
		global::Module1.jbk = global::Module1.jbj * 0.016666666666666666;
	}

	internal static void UpdateJbm()
	{
		global::Module1.jbm = global::Module1.jbk * 0.016666666666666666;
	}

	internal static void UpdateJbo()
	{
		global::Module1.jbo = global::Module1.jbm * 0.5;
	}

	internal static unsafe uint GetTempFileName(sbyte* lpPathName, sbyte* lpPrefixString, uint uUnique, sbyte* lpTempFileName)
	{
		return GetTempFileNameA(lpPathName, lpPrefixString, uUnique, lpTempFileName);
	}

	/// <summary>
	/// Uppercases in place with a fixed 128-byte limit, so the buffer must hold at least 128 bytes.
	/// </summary>
	internal static unsafe int _strupr_s(a.dl* _String)
	{
		return _strupr_s((sbyte*)_String, 128u);
	}

	internal static void UpdateJfu()
	{
		global::Module1.jfu = global::Module1.jft * 0.016666666666666666;
	}

	internal static void UpdateJfw()
	{
		global::Module1.jfw = global::Module1.jfu * 0.016666666666666666;
	}

	internal static void UpdateJfy()
	{
		global::Module1.jfy = global::Module1.jfw * 0.5;
	}

	internal static void UpdateJiw()
	{
		global::Module1.jiw = global::Module1.jjd * 0.001;
	}

	internal static void UpdateJjb()
	{
		global::Module1.jjb = global::Module1.jja * 0.016666666666666666;
	}

	internal static void UpdateJjd()
	{
		global::Module1.jjd = global::Module1.jjb * 0.016666666666666666;
	}

	internal static void UpdateJjf()
	{
		global::Module1.jjf = global::Module1.jjd * 0.5;
	}

	internal static void UpdateJtr()
	{
		global::Module1.jtr = global::Module1.jtv * 0.5;
	}

	internal static void UpdateJtt()
	{
		global::Module1.jtt = global::Module1.jub * 0.5;
	}

	internal static void UpdateJtv()
	{
		global::Module1.jtv = global::Module1.jub * 0.001;
	}

	internal static void UpdateJtz()
	{
		global::Module1.jtz = global::Module1.jty * 0.016666666666666666;
	}

	internal static void UpdateJub()
	{
		global::Module1.jub = global::Module1.jtz * 0.016666666666666666;
	}

	internal static void UpdateJud()
	{
		global::Module1.jud = global::Module1.jub * 0.5;
	}

	internal static unsafe double ToDouble(ATL.COleDateTime* b)
	{
		return *(double*)b;
	}

	/// <summary>
	/// Builds the span as a fraction of days. For example, 1 day, 12 h, 30 min, 0 s gives 1 + 0.5 +
	/// 0.0208333 = 1.5208333.
	/// </summary>
	internal static unsafe ATL.COleDateTimeSpan* SetDateTimeSpan(ATL.COleDateTimeSpan* b, int lDays, int nHours, int nMins, int nSecs)
	{
		double num = (double)nHours / 24.0 + (double)lDays + (double)nMins / 1440.0 + (double)nSecs / 86400.0;
		*(double*)b = num;
		*(int*)((byte*)b + 8) = 0;
		// Spans beyond ±3615897 days are flagged invalid (status 1) in the int at offset 8.
		// In-range spans keep status 0, which was set just above.
		if (num < -3615897.0 || num > 3615897.0)
		{
			*(int*)((byte*)b + 8) = 1;
		}
		return b;
	}

	internal static void UpdateKbd()
	{
		global::Module1.kbd = global::Module1.kbn * 0.5;
	}

	internal static void UpdateKbf()
	{
		global::Module1.kbf = global::Module1.kbn * 0.001;
	}

	internal static void UpdateKbh()
	{
		global::Module1.kbh = global::Module1.kbf * 0.5;
	}

	internal static void UpdateKbl()
	{
		global::Module1.kbl = global::Module1.kbk * 0.016666666666666666;
	}

	internal static void UpdateKbn()
	{
		global::Module1.kbn = global::Module1.kbl * 0.016666666666666666;
	}

	internal static void UpdateKbp()
	{
		global::Module1.kbp = global::Module1.kbn * 0.5;
	}

	internal static void UpdateKes()
	{
		global::Module1.kes = global::Module1.key * 0.016666666666666666;
	}

	internal static void UpdateKeu()
	{
		global::Module1.keu = global::Module1.kes * 0.5;
	}

	internal static void UpdateKey()
	{
		global::Module1.key = global::Module1.kex * 0.016666666666666666;
	}

	internal static void UpdateKfp()
	{
		global::Module1.kfp = global::Module1.kfv * 0.5;
	}

	internal static void UpdateKft()
	{
		global::Module1.kft = global::Module1.kfs * 0.016666666666666666;
	}

	internal static void UpdateKfv()
	{
		global::Module1.kfv = global::Module1.kft * 0.016666666666666666;
	}

	internal static void UpdateKhs()
	{
		global::Module1.khs = global::Module1.kic * 0.001;
	}

	internal static void UpdateKhu()
	{
		global::Module1.khu = global::Module1.khs * 0.5;
	}

	internal static void UpdateKhw()
	{
		global::Module1.khw = global::Module1.kic * 0.5;
	}

	internal static void UpdateKia()
	{
		global::Module1.kia = global::Module1.khz * 0.016666666666666666;
	}

	internal static void UpdateKic()
	{
		global::Module1.kic = global::Module1.kia * 0.016666666666666666;
	}

	internal static void UpdateKie()
	{
		global::Module1.kie = global::Module1.kic * 0.5;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeWorkbookSetHandle(ui* b)
	{
		IntPtr c = new IntPtr(*(int*)b);
		GCHandle h = (GCHandle)c;
		h.Free();
		*(int*)b = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe ui* SetWorkbookSet(ui* b, SpreadsheetGear.IWorkbookSet t)
	{
		IntPtr c = new IntPtr(*(int*)b);
		GCHandle h = (GCHandle)c;
		h.Target = t;
		return b;
	}

	[SecuritySafeCritical]
	internal static unsafe SpreadsheetGear.IWorkbookSet GetWorkbookSet(ui* b)
	{
		IntPtr c = new IntPtr(*(int*)b);
		GCHandle h = (GCHandle)c;
		return (SpreadsheetGear.IWorkbookSet)h.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeWorkbookHandle(uj* b)
	{
		IntPtr c = new IntPtr(*(int*)b);
		GCHandle h = (GCHandle)c;
		h.Free();
		*(int*)b = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe uj* SetWorkbook(uj* b, SpreadsheetGear.IWorkbook t)
	{
		IntPtr c = new IntPtr(*(int*)b);
		GCHandle h = (GCHandle)c;
		h.Target = t;
		return b;
	}

	internal static void UpdateKkh()
	{
		global::Module1.kkh = global::Module1.kkr * 0.5;
	}

	internal static void UpdateKkj()
	{
		global::Module1.kkj = global::Module1.kkr * 0.001;
	}

	internal static void UpdateKkl()
	{
		global::Module1.kkl = global::Module1.kkj * 0.5;
	}

	internal static void UpdateKkp()
	{
		global::Module1.kkp = global::Module1.kko * 0.016666666666666666;
	}

	internal static void UpdateKkr()
	{
		global::Module1.kkr = global::Module1.kkp * 0.016666666666666666;
	}

	internal static void UpdateKkt()
	{
		global::Module1.kkt = global::Module1.kkr * 0.5;
	}

	internal static void UpdateKpv()
	{
		global::Module1.kpv = global::Module1.kqf * 0.5;
	}

	internal static void UpdateKpx()
	{
		global::Module1.kpx = global::Module1.kqf * 0.001;
	}

	internal static void UpdateKpz()
	{
		global::Module1.kpz = global::Module1.kpx * 0.5;
	}

	internal static void UpdateKqd()
	{
		global::Module1.kqd = global::Module1.kqc * 0.016666666666666666;
	}

	internal static void UpdateKqf()
	{
		global::Module1.kqf = global::Module1.kqd * 0.016666666666666666;
	}

	internal static void UpdateKqh()
	{
		global::Module1.kqh = global::Module1.kqf * 0.5;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool NotEqual(sbyte* psz1, ATL.bb* str2)
	{
		int result;
		if (abft(str2, psz1) == 0)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	internal static void UpdateKuk()
	{
		global::Module1.kuk = global::Module1.kuu * 0.5;
	}

	internal static void UpdateKum()
	{
		global::Module1.kum = global::Module1.kuu * 0.001;
	}

	internal static void UpdateKuo()
	{
		global::Module1.kuo = global::Module1.kum * 0.5;
	}

	internal static void UpdateKus()
	{
		global::Module1.kus = global::Module1.kur * 0.016666666666666666;
	}

	internal static void UpdateKuu()
	{
		global::Module1.kuu = global::Module1.kus * 0.016666666666666666;
	}

	internal static void UpdateKuw()
	{
		global::Module1.kuw = global::Module1.kuu * 0.5;
	}

	internal static void UpdateKxo()
	{
		global::Module1.kxo = global::Module1.kxn * 0.016666666666666666;
	}

	internal static void UpdateKxq()
	{
		global::Module1.kxq = global::Module1.kxo * 0.016666666666666666;
	}

	internal static void UpdateKxs()
	{
		global::Module1.kxs = global::Module1.kxq * 0.5;
	}

	internal static void UpdateKys()
	{
		global::Module1.kys = global::Module1.kyz * 0.001;
	}

	internal static void UpdateKyx()
	{
		global::Module1.kyx = global::Module1.kyw * 0.016666666666666666;
	}

	internal static void UpdateKyz()
	{
		global::Module1.kyz = global::Module1.kyx * 0.016666666666666666;
	}

	internal static void UpdateKzb()
	{
		global::Module1.kzb = global::Module1.kyz * 0.5;
	}

	internal static unsafe void SetHorizontalExtent(CListBox* b, int cxExtent)
	{
		SendMessageA(*(HWND__**)((byte*)b + 32), 404u, (uint)cxExtent, 0);
	}

	internal static unsafe void ScreenToClient(CWnd* b, tagPOINT* lpPoint)
	{
		ScreenToClient(*(HWND__**)((byte*)b + 32), lpPoint);
	}

	internal static unsafe void SetPasswordChar(CEdit* b, sbyte ch)
	{
		SendMessageA(*(HWND__**)((byte*)b + 32), 204u, (uint)ch, 0);
	}

	/// <summary>
	/// Sets the selection and then, unless bNoScroll is non-zero, scrolls the caret into view.
	/// </summary>
	internal static unsafe void SetSel(CEdit* b, int nStartChar, int nEndChar, int bNoScroll)
	{
		SendMessageA(*(HWND__**)((byte*)b + 32), 177u, (uint)nStartChar, nEndChar);
		if (bNoScroll == 0)
		{
			SendMessageA(*(HWND__**)((byte*)b + 32), 183u, 0u, 0);
		}
	}

	internal static void UpdateLdp()
	{
		global::Module1.ldp = global::Module1.ldv * 0.5;
	}

	internal static void UpdateLdt()
	{
		global::Module1.ldt = global::Module1.lds * 0.016666666666666666;
	}

	internal static void UpdateLdv()
	{
		global::Module1.ldv = global::Module1.ldt * 0.016666666666666666;
	}

	internal static unsafe void SetRedraw(CWnd* b, int bRedraw)
	{
		SendMessageA(*(HWND__**)((byte*)b + 32), 11u, (uint)bRedraw, 0);
	}

	internal static void UpdateLev()
	{
		global::Module1.lev = global::Module1.lff * 0.001;
	}

	internal static void UpdateLex()
	{
		global::Module1.lex = global::Module1.lev * 0.5;
	}

	internal static void UpdateLez()
	{
		global::Module1.lez = global::Module1.lff * 0.5;
	}

	internal static void UpdateLfd()
	{
		global::Module1.lfd = global::Module1.lfc * 0.016666666666666666;
	}

	internal static void UpdateLff()
	{
		global::Module1.lff = global::Module1.lfd * 0.016666666666666666;
	}

	internal static void UpdateLfh()
	{
		global::Module1.lfh = global::Module1.lff * 0.5;
	}

	internal static void UpdateLfs()
	{
		global::Module1.lfs = global::Module1.lgf * 0.5;
	}

	internal static void UpdateLfx()
	{
		global::Module1.lfx = global::Module1.lgf * 0.001;
	}

	internal static void UpdateLfz()
	{
		global::Module1.lfz = global::Module1.lfx * 0.5;
	}

	internal static void UpdateLgd()
	{
		global::Module1.lgd = global::Module1.lgc * 0.016666666666666666;
	}

	internal static void UpdateLgf()
	{
		global::Module1.lgf = global::Module1.lgd * 0.016666666666666666;
	}

	internal static void UpdateLgh()
	{
		global::Module1.lgh = global::Module1.lgf * 0.5;
	}

	internal static void UpdateLlj()
	{
		global::Module1.llj = global::Module1.llq * 0.5;
	}

	internal static void UpdateLll()
	{
		global::Module1.lll = global::Module1.lma * 0.5;
	}

	internal static void UpdateLlq()
	{
		global::Module1.llq = global::Module1.lma * 0.001;
	}

	internal static void UpdateLls()
	{
		global::Module1.lls = global::Module1.llq * 0.5;
	}

	internal static void UpdateLlu()
	{
		global::Module1.llu = global::Module1.lma * 0.5;
	}

	internal static void UpdateLly()
	{
		global::Module1.lly = global::Module1.llx * 0.016666666666666666;
	}

	internal static void UpdateLma()
	{
		global::Module1.lma = global::Module1.lly * 0.016666666666666666;
	}

	internal static unsafe int GetDeviceCaps(CDC* b, int nIndex)
	{
		return GetDeviceCaps(*(HDC__**)((byte*)b + 8), nIndex);
	}

	internal static unsafe int CreateBitmap(CBitmap* b, int nWidth, int nHeight, uint nPlanes, uint nBitcount, void* lpBits)
	{
		return abhp((CGdiObject*)b, (void*)CreateBitmap(nWidth, nHeight, nPlanes, nBitcount, lpBits));
	}

	internal static void UpdateLwr()
	{
		global::Module1.lwr = global::Module1.lwu * 0.5;
	}

	internal static void UpdateLwu()
	{
		global::Module1.lwu = global::Module1.lxb * 0.001;
	}

	internal static void UpdateLwz()
	{
		global::Module1.lwz = global::Module1.lwy * 0.016666666666666666;
	}

	internal static void UpdateLxb()
	{
		global::Module1.lxb = global::Module1.lwz * 0.016666666666666666;
	}

	internal static void UpdateLxd()
	{
		global::Module1.lxd = global::Module1.lxb * 0.5;
	}

	internal static void UpdateLyj()
	{
		global::Module1.lyj = global::Module1.lyt * 0.5;
	}

	internal static void UpdateLyl()
	{
		global::Module1.lyl = global::Module1.lyt * 0.001;
	}

	internal static void UpdateLyn()
	{
		global::Module1.lyn = global::Module1.lyl * 0.5;
	}

	internal static void UpdateLyr()
	{
		global::Module1.lyr = global::Module1.lyq * 0.016666666666666666;
	}

	internal static void UpdateLyt()
	{
		global::Module1.lyt = global::Module1.lyr * 0.016666666666666666;
	}

	internal static void UpdateLyv()
	{
		global::Module1.lyv = global::Module1.lyt * 0.5;
	}

	internal static void UpdateMgm()
	{
		global::Module1.mgm = global::Module1.mhf * 0.001;
	}

	internal static void UpdateMgo()
	{
		global::Module1.mgo = global::Module1.mgm * 0.5;
	}

	internal static void UpdateMgq()
	{
		global::Module1.mgq = global::Module1.mhf * 0.5;
	}

	internal static void UpdateMhd()
	{
		global::Module1.mhd = global::Module1.mhf * 0.5;
	}

	internal static void UpdateMhf()
	{
		global::Module1.mhf = global::Module1.mhj * 0.016666666666666666;
	}

	internal static void UpdateMhj()
	{
		global::Module1.mhj = global::Module1.mhi * 0.016666666666666666;
	}

	internal static unsafe sbyte* GetData(vc* b)
	{
		return *(sbyte**)((byte*)b + 4);
	}

	/// <summary>
	/// On store it writes the element count from offset 8 before the data. On load it reads that
	/// count first and resizes the array to it, so the element transfer that follows has a buffer
	/// of the right length. The read must come before the elements.
	/// </summary>
	internal static unsafe void Serialize(vc* b, CArchive* c)
	{
		if ((*(int*)((byte*)c + 24) & 1) == 0)
		{
			abkf(c, (uint)(*(int*)((byte*)b + 8)));
		}
		else
		{
			uint num = abke(c);
			aagn(b, (int)num, -1);
		}
		SerializeElements(c, *(sbyte**)((byte*)b + 4), *(int*)((byte*)b + 8));
	}

	/// <summary>
	/// Reads or writes nCount raw bytes in both directions, chosen by bit 0 of the archive's mode
	/// word (clear means storing, set means loading). Throws when a non-zero count comes with a
	/// null buffer; a zero count does nothing, even with a null buffer.
	/// </summary>
	internal static unsafe void SerializeElements(CArchive* ar, sbyte* pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		uint remaining = (uint)nCount;
		sbyte* data = pElements;
		bool storing = (*(int*)((byte*)ar + 24) & 1) == 0;
		while (remaining > 0u)
		{
			// Caps each transfer at 2147483647 bytes so the count passed per call stays within a
			// positive 32-bit value. For example, a count of 3000000000 goes as 2147483647 and
			// then 852516353.
			uint chunk = (remaining < 2147483647u) ? remaining : 2147483647u;
			if (storing)
			{
				abkd(ar, data, chunk);
			}
			else if (abkc(ar, data, chunk) != chunk)
			{
				AfxThrowArchiveException(3, 0);
				return;
			}
			remaining -= chunk;
			data += chunk;
		}
	}

	/// <summary>
	/// Exchanges the pointer as a 32-bit int, so this only holds where pointers are 4 bytes wide.
	/// </summary>
	internal static unsafe void* InterlockedExchangePointer(void** pp, void* pNew)
	{
		return (void*)InterlockedExchange((int*)pp, (int)pNew);
	}

	/// <summary>
	/// Rounds n up to a multiple of nAlign, which must be a power of two. For example, n = 13 and
	/// nAlign = 8 give (8 + 13 - 1) &amp; ~7 = 16.
	/// </summary>
	internal static uint AlignUp(uint n, uint nAlign)
	{
		return (nAlign + n - 1u) & ~(nAlign - 1u);
	}

	/// <summary>
	/// Error codes 0 and 80 count as success. Code 12 becomes a memory exception, and every other
	/// code becomes an invalid-argument exception.
	/// </summary>
	internal static unsafe void CheckedMemcpy(void* _S1, uint _S1max, void* _S2, uint _N)
	{
		switch (memcpy_s(_S1, _S1max, _S2, _N))
		{
		case 0:
		case 80:
			return;
		case 12:
			AfxThrowMemoryException();
			break;
		case 22:
		case 34:
			AfxThrowInvalidArgException();
			break;
		default:
			AfxThrowInvalidArgException();
			break;
		}
	}

	internal static void UpdateMjq()
	{
		global::Module1.mjq = global::Module1.mjp * 0.016666666666666666;
	}

	internal static void UpdateMjs()
	{
		global::Module1.mjs = global::Module1.mjq * 0.016666666666666666;
	}

	internal static void UpdateMju()
	{
		global::Module1.mju = global::Module1.mjs * 0.5;
	}

	internal static void UpdateMox()
	{
		global::Module1.mox = global::Module1.mpd * 0.016666666666666666;
	}

	internal static void UpdateMoz()
	{
		global::Module1.moz = global::Module1.mox * 0.5;
	}

	internal static void UpdateMpd()
	{
		global::Module1.mpd = global::Module1.mpc * 0.016666666666666666;
	}

	internal static void UpdateMqk()
	{
		global::Module1.mqk = global::Module1.mqv * 0.001;
	}

	internal static void UpdateMqm()
	{
		global::Module1.mqm = global::Module1.mqk * 0.5;
	}

	internal static void UpdateMqt()
	{
		global::Module1.mqt = global::Module1.mqs * 0.016666666666666666;
	}

	internal static void UpdateMqv()
	{
		global::Module1.mqv = global::Module1.mqt * 0.016666666666666666;
	}

	internal static void UpdateMqx()
	{
		global::Module1.mqx = global::Module1.mqv * 0.5;
	}

	internal static void UpdateMsw()
	{
		global::Module1.msw = global::Module1.msv * 0.016666666666666666;
	}

	internal static void UpdateMsy()
	{
		global::Module1.msy = global::Module1.msw * 0.016666666666666666;
	}

	internal static void UpdateMta()
	{
		global::Module1.mta = global::Module1.msy * 0.5;
	}

	internal static unsafe void OnKeyDown(CWnd* b, uint nChar, uint nRepCnt, uint nFlags)
	{
		abip(b);
	}

	internal static unsafe uint GetSel(CEdit* b)
	{
		return (uint)SendMessageA(*(HWND__**)((byte*)b + 32), 176u, 0u, 0);
	}

	/// <summary>
	/// The low 16 bits of dwSelection are the start and the high 16 bits are the end. For example,
	/// 0x00050002 selects from 2 to 5. The second message scrolls the caret into view unless
	/// bNoScroll is set.
	/// </summary>
	internal static unsafe void SetSel(CEdit* b, uint dwSelection, int bNoScroll)
	{
		SendMessageA(*(HWND__**)((byte*)b + 32), 177u, (ushort)dwSelection, (ushort)(dwSelection >> 16));
		if (bNoScroll == 0)
		{
			SendMessageA(*(HWND__**)((byte*)b + 32), 183u, 0u, 0);
		}
	}

	internal static unsafe int SetScrollInfo(CScrollBar* b, tagSCROLLINFO* lpScrollInfo, int bRedraw)
	{
		return abkh((CWnd*)b, 2, lpScrollInfo, bRedraw);
	}

	internal static unsafe int SetScrollPos(CScrollBar* b, int nPos, int bRedraw)
	{
		return SetScrollPos(*(HWND__**)((byte*)b + 32), 2, nPos, bRedraw);
	}

	internal static unsafe int GetScrollInfo(CScrollBar* b, tagSCROLLINFO* lpScrollInfo, uint nMask)
	{
		return abki((CWnd*)b, 2, lpScrollInfo, nMask);
	}

	/// <summary>
	/// Resolves the module handle only once and caches it at offset 4. It tries an already-loaded
	/// module first. Only when that fails does it load the library and record at offset 8 whether
	/// the load succeeded. If both lookups fail, the cached handle stays null and the lookup runs
	/// again on the next call.
	/// </summary>
	internal static unsafe HINSTANCE__* GetResourceHandle(CDllIsolationWrapperBase* b)
	{
		if (*(int*)((byte*)b + 4) == 0)
		{
			CDllIsolationWrapperBase* name = (CDllIsolationWrapperBase*)((byte*)b + 12);
			HINSTANCE__* module = GetModuleHandleA(abkj((ATL.bd*)name));
			*(HINSTANCE__**)((byte*)b + 4) = module;
			if (module == null)
			{
				HINSTANCE__* library = LoadLibraryA(abkj((ATL.bd*)name));
				*(HINSTANCE__**)((byte*)b + 4) = library;
				int loaded;
				if (library == null)
				{
					loaded = 0;
				}
				else
				{
					loaded = 1;
				}
				*(sbyte*)((byte*)b + 8) = (sbyte)loaded;
			}
		}
		return *(HINSTANCE__**)((byte*)b + 4);
	}

	/// <summary>
	/// Width = right - left and height = bottom - top, using offsets 0, 4, 8 and 12. For example,
	/// (10, 20, 110, 70) gives 100 × 50.
	/// </summary>
	internal static unsafe CSize* Size(CRect* b, CSize* c)
	{
		*(int*)c = *(int*)((byte*)b + 8) - *(int*)b;
		*(int*)((byte*)c + 4) = *(int*)((byte*)b + 12) - *(int*)((byte*)b + 4);
		return c;
	}

	/// <summary>
	/// Unlike GetDeviceCaps, which reads offset 8, this reads the device-context handle at offset
	/// 4.
	/// </summary>
	internal static unsafe void DrawFocusRect(CDC* b, tagRECT* lpRect)
	{
		DrawFocusRect(*(HDC__**)((byte*)b + 4), lpRect);
	}

	internal static void UpdateMxw()
	{
		global::Module1.mxw = global::Module1.mxv * 0.016666666666666666;
	}

	internal static void UpdateMxy()
	{
		global::Module1.mxy = global::Module1.mxw * 0.016666666666666666;
	}

	internal static void UpdateMya()
	{
		global::Module1.mya = global::Module1.mxy * 0.5;
	}

	internal static unsafe int* GetData(vi* b)
	{
		return *(int**)((byte*)b + 4);
	}

	/// <summary>
	/// The index must be within [0, count), where the count is at offset 8. Anything else,
	/// including negative values, throws an invalid-argument exception rather than returning a
	/// pointer.
	/// </summary>
	internal static unsafe int* ElementAt(vi* b, int nIndex)
	{
		if (nIndex >= 0 && nIndex < *(int*)((byte*)b + 8))
		{
			return *(int**)((byte*)b + 4) + nIndex;
		}
		AfxThrowInvalidArgException();
		return null;
	}

	/// <summary>
	/// Same store/load order as the byte array: the count goes first and is resized on load, then
	/// the elements follow.
	/// </summary>
	internal static unsafe void Serialize(vi* b, CArchive* c)
	{
		if ((*(int*)((byte*)c + 24) & 1) == 0)
		{
			abkf(c, (uint)(*(int*)((byte*)b + 8)));
		}
		else
		{
			uint num = abke(c);
			aaih(b, (int)num, -1);
		}
		SerializeElements(c, *(int**)((byte*)b + 4), *(int*)((byte*)b + 8));
	}

	/// <summary>
	/// Same chunked transfer as the byte overload, but for 4-byte integers, so every count is
	/// converted to bytes before each call.
	/// </summary>
	internal static unsafe void SerializeElements(CArchive* ar, int* pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		uint remaining = (uint)nCount;
		int* data = pElements;
		bool storing = (*(int*)((byte*)ar + 24) & 1) == 0;
		while (remaining > 0u)
		{
			// 536870911 elements is the largest chunk whose byte size, chunk * 4 = 2147483644,
			// still fits under 2147483647. A larger chunk would overflow the byte count.
			uint chunk = (remaining < 536870911u) ? remaining : 536870911u;
			uint bytes = chunk * 4u;
			if (storing)
			{
				abkd(ar, data, bytes);
			}
			else if (abkc(ar, data, bytes) != bytes)
			{
				AfxThrowArchiveException(3, 0);
				return;
			}
			// Advances by elements, not bytes, because data is an int pointer. Each step moves
			// chunk * 4 bytes.
			remaining -= chunk;
			data += chunk;
		}
	}

	internal static unsafe int GetCount(CListBox* b)
	{
		return SendMessageA(*(HWND__**)((byte*)b + 32), 395u, 0u, 0);
	}

	internal static unsafe int GetSelItems(CListBox* b, int nMaxItems, int* rgIndex)
	{
		return SendMessageA(*(HWND__**)((byte*)b + 32), 401u, (uint)nMaxItems, (int)rgIndex);
	}

	internal static unsafe int SetTopIndex(CListBox* b, int nIndex)
	{
		return SendMessageA(*(HWND__**)((byte*)b + 32), 407u, (uint)nIndex, 0);
	}

	internal static unsafe int GetSelCount(CListBox* b)
	{
		return SendMessageA(*(HWND__**)((byte*)b + 32), 400u, 0u, 0);
	}

	internal static void UpdateMys()
	{
		global::Module1.mys = global::Module1.myr * 0.016666666666666666;
	}

	internal static void UpdateMyu()
	{
		global::Module1.myu = global::Module1.mys * 0.016666666666666666;
	}

	internal static void UpdateMyw()
	{
		global::Module1.myw = global::Module1.myu * 0.5;
	}

	internal static void UpdateNbs()
	{
		global::Module1.nbs = global::Module1.nbr * 0.016666666666666666;
	}

	internal static void UpdateNbu()
	{
		global::Module1.nbu = global::Module1.nbs * 0.016666666666666666;
	}

	internal static void UpdateNbw()
	{
		global::Module1.nbw = global::Module1.nbu * 0.5;
	}

	internal static unsafe void OnSizing(CWnd* b, uint nSide, tagRECT* lpRect)
	{
		abip(b);
	}

	internal static unsafe void OnDestroy(CWnd* b)
	{
		abip(b);
	}
}
