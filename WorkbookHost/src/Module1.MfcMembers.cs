/*
 * Wraps native window, menu, device-context and file calls by reading the native handle from a
 * fixed byte offset inside the object and forwarding it, and keeps chains of static fields where
 * each Update method derives one field from another by dividing by 60, halving, or scaling by
 * 0.001. Window wrappers read the HWND at offset 32, menu wrappers the HMENU at offset 4, and
 * device-context wrappers the HDC at offset 8 or 4. The Update methods share static fields, so
 * they must run in dependency order: each reads a field that another one writes. Other helpers
 * stream arrays through an archive in chunks, keep SpreadsheetGear workbook objects in GCHandle
 * slots, encode dates and spans as doubles with a status int, and cache a module handle.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// The HWND is read from byte offset 32 of the object. Every wrapper below that reads the
	/// window handle directly uses this same offset, so a layout change there must be mirrored in
	/// all of them.
	/// </summary>
	internal static unsafe int SendMessage(CWnd* b, uint message, uint wParam, int lParam)
	{
		return SendMessageA(*(HWND__**)((byte*)b + 32), message, wParam, lParam);
	}

	/// <summary>
	/// The HMENU sits at offset 4. The native call takes fByPos before the info pointer, so this
	/// wrapper swaps the last two arguments.
	/// </summary>
	internal static unsafe int GetMenuItemInfo(CMenu* b, uint uItem, tagMENUITEMINFOA* lpMenuItemInfo, int fByPos)
	{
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
	/// Halves gvq, which UpdateGvq writes, so UpdateGvq must run first or gvg is computed from a
	/// stale value. UpdateGvs stores the same half in gvs.
	/// </summary>
	internal static void UpdateGvg()
	{
		gvg = gvq * 0.5;
	}

	/// <summary>
	/// Scales gvq by 0.001, and UpdateGvk then halves the result. For example, gvq = 2000 gives gvi
	/// = 2 and gvk = 1.
	/// </summary>
	internal static void UpdateGvi()
	{
		gvi = gvq * 0.001;
	}

	internal static void UpdateGvk()
	{
		gvk = gvi * 0.5;
	}

	/// <summary>
	/// This is the first step of the gvn chain, which divides by 60 twice: first into gvo, then
	/// into gvq. For example, gvn = 7200 gives gvo = 120 and gvq = 2. After that, gvg and gvs are 1
	/// and gvi is 0.002.
	/// </summary>
	internal static void UpdateGvo()
	{
		gvo = gvn * 0.016666666666666666;
	}

	internal static void UpdateGvq()
	{
		gvq = gvo * 0.016666666666666666;
	}

	internal static void UpdateGvs()
	{
		gvs = gvq * 0.5;
	}

	/// <summary>
	/// Only the window pointer is passed on to abip. The create-struct argument is not used, and
	/// abip's result is returned.
	/// </summary>
	internal static unsafe int OnCreate(CWnd* b, tagCREATESTRUCTA* lpCreateStruct)
	{
		return abip(b);
	}

	/// <summary>
	/// Reads hej, so UpdateHej must run first. The chain runs hei to hej to hdo, dividing by 60 at
	/// each step, and then hdq halves hdo.
	/// </summary>
	internal static void UpdateHdo()
	{
		hdo = hej * 0.016666666666666666;
	}

	internal static void UpdateHdq()
	{
		hdq = hdo * 0.5;
	}

	internal static void UpdateHej()
	{
		hej = hei * 0.016666666666666666;
	}

	/// <summary>
	/// Passes index 0 and -1 to abjo unchanged, and returns nothing.
	/// </summary>
	internal static unsafe void RemoveAll(CStringArray* b)
	{
		abjo(b, 0, -1);
	}

	/// <summary>
	/// bFailIfExists is passed straight through, so a nonzero value makes the copy fail when the
	/// target file already exists.
	/// </summary>
	internal static unsafe int CopyFile(sbyte* lpExistingFileName, sbyte* lpNewFileName, int bFailIfExists)
	{
		return CopyFileA(lpExistingFileName, lpNewFileName, bFailIfExists);
	}

	/// <summary>
	/// Forwards to the 64-bit time function. The result is returned, and it is also stored through
	/// _Time.
	/// </summary>
	internal static unsafe long time(long* _Time)
	{
		return _time64(_Time);
	}

	/// <summary>
	/// The chain runs hgf to hgg to hgi, dividing by 60 at each step, and then UpdateHgk halves
	/// hgi. For example, hgf = 3600 gives hgg = 60, hgi = 1 and hgk = 0.5.
	/// </summary>
	internal static void UpdateHgg()
	{
		hgg = hgf * 0.016666666666666666;
	}

	internal static void UpdateHgi()
	{
		hgi = hgg * 0.016666666666666666;
	}

	internal static void UpdateHgk()
	{
		hgk = hgi * 0.5;
	}

	/// <summary>
	/// hgx, hgz and hhj all derive from hhh, so UpdateHhe's chain (UpdateHhf, then UpdateHhh) must
	/// run before any of them. hhb additionally needs UpdateHgz to run first.
	/// </summary>
	internal static void UpdateHgx()
	{
		hgx = hhh * 0.5;
	}

	internal static void UpdateHgz()
	{
		hgz = hhh * 0.001;
	}

	internal static void UpdateHhb()
	{
		hhb = hgz * 0.5;
	}

	internal static void UpdateHhf()
	{
		hhf = hhe * 0.016666666666666666;
	}

	internal static void UpdateHhh()
	{
		hhh = hhf * 0.016666666666666666;
	}

	internal static void UpdateHhj()
	{
		hhj = hhh * 0.5;
	}

	/// <summary>
	/// hof is the end of the hoc to hod to hof chain, so UpdateHod and UpdateHof must run before
	/// hnv, hnx and hoh are computed. hnz additionally needs UpdateHnx.
	/// </summary>
	internal static void UpdateHnv()
	{
		hnv = hof * 0.5;
	}

	internal static void UpdateHnx()
	{
		hnx = hof * 0.001;
	}

	internal static void UpdateHnz()
	{
		hnz = hnx * 0.5;
	}

	internal static void UpdateHod()
	{
		hod = hoc * 0.016666666666666666;
	}

	internal static void UpdateHof()
	{
		hof = hod * 0.016666666666666666;
	}

	internal static void UpdateHoh()
	{
		hoh = hof * 0.5;
	}

	internal static void UpdateHtx()
	{
		htx = huh * 0.5;
	}

	internal static void UpdateHtz()
	{
		htz = huh * 0.001;
	}

	internal static void UpdateHub()
	{
		hub = htz * 0.5;
	}

	internal static void UpdateHuf()
	{
		huf = hue * 0.016666666666666666;
	}

	internal static void UpdateHuh()
	{
		huh = huf * 0.016666666666666666;
	}

	internal static void UpdateHuj()
	{
		huj = huh * 0.5;
	}

	/// <summary>
	/// hye comes from hyb through hyc (two divisions by 60), so UpdateHyc and UpdateHye must run
	/// before this. The same applies to UpdateHxw and UpdateHyg.
	/// </summary>
	internal static void UpdateHxu()
	{
		hxu = hye * 0.5;
	}

	internal static void UpdateHxw()
	{
		hxw = hye * 0.001;
	}

	internal static void UpdateHxy()
	{
		hxy = hxw * 0.5;
	}

	internal static void UpdateHyc()
	{
		hyc = hyb * 0.016666666666666666;
	}

	internal static void UpdateHye()
	{
		hye = hyc * 0.016666666666666666;
	}

	internal static void UpdateHyg()
	{
		hyg = hye * 0.5;
	}

	/// <summary>
	/// Reads ibd, which is iba divided by 60 twice. For example, iba = 7200 gives ibd = 2, so iat =
	/// 1, iav = 0.002 and iax = 0.001.
	/// </summary>
	internal static void UpdateIat()
	{
		iat = ibd * 0.5;
	}

	internal static void UpdateIav()
	{
		iav = ibd * 0.001;
	}

	internal static void UpdateIax()
	{
		iax = iav * 0.5;
	}

	internal static void UpdateIbb()
	{
		ibb = iba * 0.016666666666666666;
	}

	internal static void UpdateIbd()
	{
		ibd = ibb * 0.016666666666666666;
	}

	internal static void UpdateIbf()
	{
		ibf = ibd * 0.5;
	}

	internal static void UpdateIex()
	{
		iex = ifh * 0.5;
	}

	internal static void UpdateIez()
	{
		iez = ifh * 0.001;
	}

	internal static void UpdateIfb()
	{
		ifb = iez * 0.5;
	}

	internal static void UpdateIff()
	{
		iff = ife * 0.016666666666666666;
	}

	internal static void UpdateIfh()
	{
		ifh = iff * 0.016666666666666666;
	}

	internal static void UpdateIfj()
	{
		ifj = ifh * 0.5;
	}

	internal static void UpdateIjv()
	{
		ijv = ikf * 0.5;
	}

	internal static void UpdateIjx()
	{
		ijx = ikf * 0.001;
	}

	internal static void UpdateIjz()
	{
		ijz = ijx * 0.5;
	}

	internal static void UpdateIkd()
	{
		ikd = ikc * 0.016666666666666666;
	}

	internal static void UpdateIkf()
	{
		ikf = ikd * 0.016666666666666666;
	}

	internal static void UpdateIkh()
	{
		ikh = ikf * 0.5;
	}

	/// <summary>
	/// Uses the HMENU at offset 4 like the other menu wrappers, and returns the native result
	/// unchanged.
	/// </summary>
	internal static unsafe uint GetMenuState(CMenu* b, uint nID, uint nFlags)
	{
		return GetMenuState(*(HMENU__**)((byte*)b + 4), nID, nFlags);
	}

	/// <summary>
	/// Sends the message with both parameters set to zero and discards the result.
	/// </summary>
	internal static unsafe void Clear(CComboBox* b)
	{
		SendMessageA(*(HWND__**)((byte*)b + 32), 771u, 0u, 0);
	}

	/// <summary>
	/// nIndex is sent as the word parameter, and the message result is returned as is.
	/// </summary>
	internal static unsafe int GetSel(CListBox* b, int nIndex)
	{
		return SendMessageA(*(HWND__**)((byte*)b + 32), 391u, (uint)nIndex, 0);
	}

	internal static unsafe void SetFont(CWnd* b, CFont* pFont, int bRedraw)
	{
		// A null font sends handle 0. Otherwise the handle is read from offset 4 of the CFont
		// object.
		SendMessageA(*(HWND__**)((byte*)b + 32), 48u, pFont == null ? 0u : *(uint*)((byte*)pFont + 4), bRedraw);
	}

	internal static unsafe HWND__* GetNextWindow(HWND__* hWnd, uint nDirection)
	{
		// An alias that forwards the raw handle and direction to GetWindow.
		return GetWindow(hWnd, nDirection);
	}

	internal static unsafe CWnd* GetWindow(CWnd* b, uint nFlag)
	{
		// abin maps the native window returned by GetWindow back to an object pointer.
		return abin(GetWindow(*(HWND__**)((byte*)b + 32), nFlag));
	}

	internal static unsafe CWnd* GetParent(CWnd* b)
	{
		return abin(GetParent(*(HWND__**)((byte*)b + 32)));
	}

	internal static unsafe int SetSel(CListBox* b, int nIndex, int bSelect)
	{
		// The select flag goes in the word parameter and the index in the long parameter, which is
		// the reverse of this method's argument order.
		return SendMessageA(*(HWND__**)((byte*)b + 32), 389u, (uint)bSelect, nIndex);
	}

	internal static unsafe int FindStringExact(CListBox* b, int nIndexStart, sbyte* lpszFind)
	{
		// The string pointer is cast to a 32-bit int and sent as the long parameter.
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
		iye = iyk * 0.5;
	}

	internal static void UpdateIyi()
	{
		iyi = iyh * 0.016666666666666666;
	}

	internal static void UpdateIyk()
	{
		iyk = iyi * 0.016666666666666666;
	}

	internal static unsafe void SetLimitText(CEdit* b, uint nMax)
	{
		// nMax is sent unchanged as the word parameter.
		SendMessageA(*(HWND__**)((byte*)b + 32), 197u, nMax, 0);
	}

	internal static void UpdateIzi()
	{
		izi = izh * 0.016666666666666666;
	}

	internal static void UpdateIzk()
	{
		izk = izi * 0.016666666666666666;
	}

	/// <summary>
	/// CX is written to the first int and CY to the int at offset 4.
	/// </summary>
	internal static unsafe void SetSize(CSize* b, int CX, int CY)
	{
		*(int*)b = CX;
		*(int*)((byte*)b + 4) = CY;
	}

	/// <summary>
	/// Stores the value as a double at offset 0 and sets the status int at offset 8 to 0 for every
	/// input. Unlike SetDateTimeSpan, no range check is made. b is returned so calls can be
	/// chained.
	/// </summary>
	internal static unsafe ATL.COleDateTime* AssignDate(ATL.COleDateTime* b, double dtSrc)
	{
		*(double*)b = dtSrc;
		*(int*)((byte*)b + 8) = 0;
		return b;
	}

	/// <summary>
	/// The chain runs jbj to jbk to jbm, dividing by 60 at each step, and then jbo halves jbm. The
	/// updates must run in that order.
	/// </summary>
	internal static void UpdateJbk()
	{
		jbk = jbj * 0.016666666666666666;
	}

	internal static void UpdateJbm()
	{
		jbm = jbk * 0.016666666666666666;
	}

	internal static void UpdateJbo()
	{
		jbo = jbm * 0.5;
	}

	internal static unsafe uint GetTempFileName(sbyte* lpPathName, sbyte* lpPrefixString, uint uUnique, sbyte* lpTempFileName)
	{
		return GetTempFileNameA(lpPathName, lpPrefixString, uUnique, lpTempFileName);
	}

	internal static unsafe int _strupr_s(a.dl* _String)
	{
		// The buffer size passed is always 128, whatever object _String points to.
		return _strupr_s((sbyte*)_String, 128u);
	}

	internal static void UpdateJfu()
	{
		jfu = jft * 0.016666666666666666;
	}

	internal static void UpdateJfw()
	{
		jfw = jfu * 0.016666666666666666;
	}

	internal static void UpdateJfy()
	{
		jfy = jfw * 0.5;
	}

	/// <summary>
	/// jiw reads jjd, which UpdateJjd derives from jjb, and jjb in turn comes from jja. So
	/// UpdateJjb and UpdateJjd must run first.
	/// </summary>
	internal static void UpdateJiw()
	{
		jiw = jjd * 0.001;
	}

	internal static void UpdateJjb()
	{
		jjb = jja * 0.016666666666666666;
	}

	internal static void UpdateJjd()
	{
		jjd = jjb * 0.016666666666666666;
	}

	internal static void UpdateJjf()
	{
		jjf = jjd * 0.5;
	}

	/// <summary>
	/// jtr halves jtv, and jtv is jub scaled by 0.001, so UpdateJub and then UpdateJtv must run
	/// before this. For example, jub = 4000 gives jtv = 4 and jtr = 2.
	/// </summary>
	internal static void UpdateJtr()
	{
		jtr = jtv * 0.5;
	}

	internal static void UpdateJtt()
	{
		jtt = jub * 0.5;
	}

	internal static void UpdateJtv()
	{
		jtv = jub * 0.001;
	}

	internal static void UpdateJtz()
	{
		jtz = jty * 0.016666666666666666;
	}

	internal static void UpdateJub()
	{
		jub = jtz * 0.016666666666666666;
	}

	internal static void UpdateJud()
	{
		jud = jub * 0.5;
	}

	internal static unsafe double ToDouble(ATL.COleDateTime* b)
	{
		// Reads the double at offset 0, the same slot that AssignDate writes. The status int at
		// offset 8 is ignored.
		return *(double*)b;
	}

	internal static unsafe ATL.COleDateTimeSpan* SetDateTimeSpan(ATL.COleDateTimeSpan* b, int lDays, int nHours, int nMins, int nSecs)
	{
		// Adds the parts together as a fractional day count. For example, 1 day, 12 hours, 30
		// minutes and 0 seconds gives 1 + 0.5 + 0.0208333, about 1.5208333.
		double num = nHours / 24.0 + lDays + nMins / 1440.0 + nSecs / 86400.0;
		*(double*)b = num;
		*(int*)((byte*)b + 8) = 0;
		// The status starts at 0 and becomes 1 only when the total lies outside plus or minus
		// 3615897. The value itself is stored in either case.
		if (num < -3615897.0 || num > 3615897.0)
		{
			*(int*)((byte*)b + 8) = 1;
		}
		return b;
	}

	internal static void UpdateKbd()
	{
		kbd = kbn * 0.5;
	}

	internal static void UpdateKbf()
	{
		kbf = kbn * 0.001;
	}

	internal static void UpdateKbh()
	{
		kbh = kbf * 0.5;
	}

	internal static void UpdateKbl()
	{
		kbl = kbk * 0.016666666666666666;
	}

	internal static void UpdateKbn()
	{
		kbn = kbl * 0.016666666666666666;
	}

	internal static void UpdateKbp()
	{
		kbp = kbn * 0.5;
	}

	/// <summary>
	/// Reads key, which UpdateKey derives from kex, so UpdateKey must run first. keu then halves
	/// kes.
	/// </summary>
	internal static void UpdateKes()
	{
		kes = key * 0.016666666666666666;
	}

	internal static void UpdateKeu()
	{
		keu = kes * 0.5;
	}

	internal static void UpdateKey()
	{
		key = kex * 0.016666666666666666;
	}

	internal static void UpdateKfp()
	{
		kfp = kfv * 0.5;
	}

	internal static void UpdateKft()
	{
		kft = kfs * 0.016666666666666666;
	}

	internal static void UpdateKfv()
	{
		kfv = kft * 0.016666666666666666;
	}

	/// <summary>
	/// Reads kic, the end of the khz to kia to kic chain. For example, kic = 10 gives khs = 0.01,
	/// khu = 0.005 and khw = 5.
	/// </summary>
	internal static void UpdateKhs()
	{
		khs = kic * 0.001;
	}

	internal static void UpdateKhu()
	{
		khu = khs * 0.5;
	}

	internal static void UpdateKhw()
	{
		khw = kic * 0.5;
	}

	internal static void UpdateKia()
	{
		kia = khz * 0.016666666666666666;
	}

	internal static void UpdateKic()
	{
		kic = kia * 0.016666666666666666;
	}

	internal static void UpdateKie()
	{
		kie = kic * 0.5;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeWorkbookSetHandle(ui* b)
	{
		// The slot's first int holds a GCHandle as an IntPtr. The handle is freed and then the
		// slot is zeroed, so any later Set or Get on this slot fails inside FromIntPtr until a new
		// handle is stored.
		GCHandle h = GCHandle.FromIntPtr(new IntPtr(*(int*)b));
		h.Free();
		*(int*)b = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe ui* SetWorkbookSet(ui* b, SpreadsheetGear.IWorkbookSet t)
	{
		// Replaces the target of the existing handle instead of allocating a new one, so the slot
		// must already hold a live handle. Passing null clears the target but keeps the handle.
		GCHandle h = GCHandle.FromIntPtr(new IntPtr(*(int*)b));
		h.Target = t;
		return b;
	}

	[SecuritySafeCritical]
	internal static unsafe SpreadsheetGear.IWorkbookSet GetWorkbookSet(ui* b)
	{
		GCHandle h = GCHandle.FromIntPtr(new IntPtr(*(int*)b));
		// A target that is not an IWorkbookSet makes this cast throw. A null target returns null.
		return (SpreadsheetGear.IWorkbookSet)h.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeWorkbookHandle(uj* b)
	{
		// Same free-then-zero sequence as FreeWorkbookSetHandle, applied to a workbook slot.
		GCHandle h = GCHandle.FromIntPtr(new IntPtr(*(int*)b));
		h.Free();
		*(int*)b = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe uj* SetWorkbook(uj* b, SpreadsheetGear.IWorkbook t)
	{
		GCHandle h = GCHandle.FromIntPtr(new IntPtr(*(int*)b));
		// As in SetWorkbookSet, only the target of the existing handle changes, and b is returned
		// for chaining.
		h.Target = t;
		return b;
	}

	internal static void UpdateKkh()
	{
		kkh = kkr * 0.5;
	}

	internal static void UpdateKkj()
	{
		kkj = kkr * 0.001;
	}

	internal static void UpdateKkl()
	{
		kkl = kkj * 0.5;
	}

	internal static void UpdateKkp()
	{
		kkp = kko * 0.016666666666666666;
	}

	internal static void UpdateKkr()
	{
		kkr = kkp * 0.016666666666666666;
	}

	internal static void UpdateKkt()
	{
		kkt = kkr * 0.5;
	}

	internal static void UpdateKpv()
	{
		kpv = kqf * 0.5;
	}

	internal static void UpdateKpx()
	{
		kpx = kqf * 0.001;
	}

	internal static void UpdateKpz()
	{
		kpz = kpx * 0.5;
	}

	internal static void UpdateKqd()
	{
		kqd = kqc * 0.016666666666666666;
	}

	internal static void UpdateKqf()
	{
		kqf = kqd * 0.016666666666666666;
	}

	internal static void UpdateKqh()
	{
		kqh = kqf * 0.5;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool NotEqual(sbyte* psz1, ATL.bb* str2)
	{
		// Returns true when abft returns nonzero. Note that abft receives its arguments in the
		// opposite order from this method.
		return abft(str2, psz1) != 0;
	}

	internal static void UpdateKuk()
	{
		kuk = kuu * 0.5;
	}

	internal static void UpdateKum()
	{
		kum = kuu * 0.001;
	}

	internal static void UpdateKuo()
	{
		kuo = kum * 0.5;
	}

	internal static void UpdateKus()
	{
		kus = kur * 0.016666666666666666;
	}

	internal static void UpdateKuu()
	{
		kuu = kus * 0.016666666666666666;
	}

	internal static void UpdateKuw()
	{
		kuw = kuu * 0.5;
	}

	internal static void UpdateKxo()
	{
		kxo = kxn * 0.016666666666666666;
	}

	internal static void UpdateKxq()
	{
		kxq = kxo * 0.016666666666666666;
	}

	internal static void UpdateKxs()
	{
		kxs = kxq * 0.5;
	}

	/// <summary>
	/// kys scales kyz by 0.001, and kyz is kyw divided by 60 twice. So UpdateKyx and then UpdateKyz
	/// must run before this and before UpdateKzb.
	/// </summary>
	internal static void UpdateKys()
	{
		kys = kyz * 0.001;
	}

	internal static void UpdateKyx()
	{
		kyx = kyw * 0.016666666666666666;
	}

	internal static void UpdateKyz()
	{
		kyz = kyx * 0.016666666666666666;
	}

	internal static void UpdateKzb()
	{
		kzb = kyz * 0.5;
	}

	internal static unsafe void SetHorizontalExtent(CListBox* b, int cxExtent)
	{
		// cxExtent is sent as the word parameter.
		SendMessageA(*(HWND__**)((byte*)b + 32), 404u, (uint)cxExtent, 0);
	}

	internal static unsafe void ScreenToClient(CWnd* b, tagPOINT* lpPoint)
	{
		// The point is converted in place through lpPoint.
		ScreenToClient(*(HWND__**)((byte*)b + 32), lpPoint);
	}

	internal static unsafe void SetPasswordChar(CEdit* b, sbyte ch)
	{
		SendMessageA(*(HWND__**)((byte*)b + 32), 204u, (uint)ch, 0);
	}

	internal static unsafe void SetSel(CEdit* b, int nStartChar, int nEndChar, int bNoScroll)
	{
		// The start position goes in the word parameter and the end position in the long
		// parameter.
		SendMessageA(*(HWND__**)((byte*)b + 32), 177u, (uint)nStartChar, nEndChar);
		// The second message is sent only when bNoScroll is 0. Any nonzero value skips it.
		if (bNoScroll == 0)
		{
			SendMessageA(*(HWND__**)((byte*)b + 32), 183u, 0u, 0);
		}
	}

	internal static void UpdateLdp()
	{
		ldp = ldv * 0.5;
	}

	internal static void UpdateLdt()
	{
		ldt = lds * 0.016666666666666666;
	}

	internal static void UpdateLdv()
	{
		ldv = ldt * 0.016666666666666666;
	}

	internal static unsafe void SetRedraw(CWnd* b, int bRedraw)
	{
		// bRedraw is sent as the word parameter and the result is discarded.
		SendMessageA(*(HWND__**)((byte*)b + 32), 11u, (uint)bRedraw, 0);
	}

	internal static void UpdateLev()
	{
		lev = lff * 0.001;
	}

	internal static void UpdateLex()
	{
		lex = lev * 0.5;
	}

	internal static void UpdateLez()
	{
		lez = lff * 0.5;
	}

	internal static void UpdateLfd()
	{
		lfd = lfc * 0.016666666666666666;
	}

	internal static void UpdateLff()
	{
		lff = lfd * 0.016666666666666666;
	}

	internal static void UpdateLfh()
	{
		lfh = lff * 0.5;
	}

	internal static void UpdateLfs()
	{
		lfs = lgf * 0.5;
	}

	internal static void UpdateLfx()
	{
		lfx = lgf * 0.001;
	}

	internal static void UpdateLfz()
	{
		lfz = lfx * 0.5;
	}

	internal static void UpdateLgd()
	{
		lgd = lgc * 0.016666666666666666;
	}

	internal static void UpdateLgf()
	{
		lgf = lgd * 0.016666666666666666;
	}

	internal static void UpdateLgh()
	{
		lgh = lgf * 0.5;
	}

	/// <summary>
	/// llj halves llq, and llq is lma scaled by 0.001. lll and llu both hold lma halved. All of
	/// these need UpdateLly and then UpdateLma to run first.
	/// </summary>
	internal static void UpdateLlj()
	{
		llj = llq * 0.5;
	}

	internal static void UpdateLll()
	{
		lll = lma * 0.5;
	}

	internal static void UpdateLlq()
	{
		llq = lma * 0.001;
	}

	internal static void UpdateLls()
	{
		lls = llq * 0.5;
	}

	internal static void UpdateLlu()
	{
		llu = lma * 0.5;
	}

	internal static void UpdateLly()
	{
		lly = llx * 0.016666666666666666;
	}

	internal static void UpdateLma()
	{
		lma = lly * 0.016666666666666666;
	}

	internal static unsafe int GetDeviceCaps(CDC* b, int nIndex)
	{
		// Reads the HDC at offset 8 of the object.
		return GetDeviceCaps(*(HDC__**)((byte*)b + 8), nIndex);
	}

	internal static unsafe int CreateBitmap(CBitmap* b, int nWidth, int nHeight, uint nPlanes, uint nBitcount, void* lpBits)
	{
		// The handle from the native CreateBitmap is passed, together with the object cast to
		// CGdiObject, to abhp, and abhp's result is returned.
		return abhp((CGdiObject*)b, CreateBitmap(nWidth, nHeight, nPlanes, nBitcount, lpBits));
	}

	internal static void UpdateLwr()
	{
		lwr = lwu * 0.5;
	}

	/// <summary>
	/// Reads lxb, which UpdateLxb derives from lwz (itself derived from lwy). lwr then halves lwu.
	/// </summary>
	internal static void UpdateLwu()
	{
		lwu = lxb * 0.001;
	}

	internal static void UpdateLwz()
	{
		lwz = lwy * 0.016666666666666666;
	}

	internal static void UpdateLxb()
	{
		lxb = lwz * 0.016666666666666666;
	}

	internal static void UpdateLxd()
	{
		lxd = lxb * 0.5;
	}

	internal static void UpdateLyj()
	{
		lyj = lyt * 0.5;
	}

	internal static void UpdateLyl()
	{
		lyl = lyt * 0.001;
	}

	internal static void UpdateLyn()
	{
		lyn = lyl * 0.5;
	}

	internal static void UpdateLyr()
	{
		lyr = lyq * 0.016666666666666666;
	}

	internal static void UpdateLyt()
	{
		lyt = lyr * 0.016666666666666666;
	}

	internal static void UpdateLyv()
	{
		lyv = lyt * 0.5;
	}

	internal static void UpdateMgm()
	{
		mgm = mhf * 0.001;
	}

	internal static void UpdateMgo()
	{
		mgo = mgm * 0.5;
	}

	internal static void UpdateMgq()
	{
		mgq = mhf * 0.5;
	}

	internal static void UpdateMhd()
	{
		mhd = mhf * 0.5;
	}

	internal static void UpdateMhf()
	{
		mhf = mhj * 0.016666666666666666;
	}

	internal static void UpdateMhj()
	{
		mhj = mhi * 0.016666666666666666;
	}

	internal static unsafe sbyte* GetData(vc* b)
	{
		// Returns the pointer at offset 4. Serialize uses this same slot as the element buffer and
		// uses offset 8 as the element count.
		return *(sbyte**)((byte*)b + 4);
	}

	internal static unsafe void Serialize(vc* b, CArchive* c)
	{
		// When bit 0 of the int at offset 24 of the archive is clear, the archive is storing. In
		// that case the count at offset 8 is written before the elements, so a matching load reads
		// the count back first.
		if ((*(int*)((byte*)c + 24) & 1) == 0)
		{
			abkf(c, (uint)(*(int*)((byte*)b + 8)));
		}
		else
		{
			// On load, the count read from the archive is passed to aagn along with -1. The buffer
			// pointer and count are read again after that call, so SerializeElements sees whatever
			// aagn left there.
			aagn(b, (int)abke(c), -1);
		}
		SerializeElements(c, *(sbyte**)((byte*)b + 4), *(int*)((byte*)b + 8));
	}

	internal static unsafe void SerializeElements(CArchive* ar, sbyte* pElements, int nCount)
	{
		// A null buffer is accepted only when the count is 0.
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		uint remaining = (uint)nCount;
		sbyte* data = pElements;
		// This is the same storing test as in Serialize: bit 0 of the int at offset 24 must be
		// clear.
		bool storing = (*(int*)((byte*)ar + 24) & 1) == 0;
		while (remaining > 0u)
		{
			// Each chunk is capped at 2147483647 bytes so that it fits a signed 32-bit int. For
			// example, nCount = 10 takes one pass of 10 bytes, and nCount = 0 skips the loop
			// entirely.
			uint chunk = (remaining < 2147483647u) ? remaining : 2147483647u;
			if (storing)
			{
				abkd(ar, data, chunk);
			}
			else if (abkc(ar, data, chunk) != chunk)
			{
				// A short read raises an archive exception. The return after it is reached only if
				// that call comes back.
				AfxThrowArchiveException(3, 0);
				return;
			}
			remaining -= chunk;
			data += chunk;
		}
	}

	internal static unsafe void* InterlockedExchangePointer(void** pp, void* pNew)
	{
		// Returns the value that was held at pp before the exchange.
		return (void*)InterlockedExchange((int*)pp, (int)pNew);
	}

	internal static uint AlignUp(uint n, uint nAlign)
	{
		// Rounds n up to a multiple of nAlign. The mask works only when nAlign is a power of two.
		// For example, n = 13 and nAlign = 8 gives 20 & ~7 = 16, and n = 16 stays 16.
		return (nAlign + n - 1u) & ~(nAlign - 1u);
	}

	internal static unsafe void CheckedMemcpy(void* _S1, uint _S1max, void* _S2, uint _N)
	{
		// 0 and 80 return normally. 12 raises a memory exception. 22, 34 or any other value raise
		// an invalid-argument exception.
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
		mjq = mjp * 0.016666666666666666;
	}

	internal static void UpdateMjs()
	{
		mjs = mjq * 0.016666666666666666;
	}

	internal static void UpdateMju()
	{
		mju = mjs * 0.5;
	}

	/// <summary>
	/// Reads mpd, so UpdateMpd (from mpc) must run first. moz then halves mox.
	/// </summary>
	internal static void UpdateMox()
	{
		mox = mpd * 0.016666666666666666;
	}

	internal static void UpdateMoz()
	{
		moz = mox * 0.5;
	}

	internal static void UpdateMpd()
	{
		mpd = mpc * 0.016666666666666666;
	}

	/// <summary>
	/// mqk scales mqv by 0.001, and mqv is mqs divided by 60 twice. For example, mqs = 36000 gives
	/// mqv = 10, mqk = 0.01 and mqm = 0.005.
	/// </summary>
	internal static void UpdateMqk()
	{
		mqk = mqv * 0.001;
	}

	internal static void UpdateMqm()
	{
		mqm = mqk * 0.5;
	}

	internal static void UpdateMqt()
	{
		mqt = mqs * 0.016666666666666666;
	}

	internal static void UpdateMqv()
	{
		mqv = mqt * 0.016666666666666666;
	}

	internal static void UpdateMqx()
	{
		mqx = mqv * 0.5;
	}

	internal static void UpdateMsw()
	{
		msw = msv * 0.016666666666666666;
	}

	internal static void UpdateMsy()
	{
		msy = msw * 0.016666666666666666;
	}

	internal static void UpdateMta()
	{
		mta = msy * 0.5;
	}

	internal static unsafe void OnKeyDown(CWnd* b, uint nChar, uint nRepCnt, uint nFlags)
	{
		// Only the window pointer reaches abip. The key arguments and abip's result are dropped.
		abip(b);
	}

	internal static unsafe uint GetSel(CEdit* b)
	{
		// Returns the raw message result as a uint. SetSel(CEdit*, uint, int) splits a packed
		// value of this kind into its low and high 16-bit halves.
		return (uint)SendMessageA(*(HWND__**)((byte*)b + 32), 176u, 0u, 0);
	}

	internal static unsafe void SetSel(CEdit* b, uint dwSelection, int bNoScroll)
	{
		// The low 16 bits become the start and the high 16 bits the end. For example, 0x00050002
		// selects from 2 to 5.
		SendMessageA(*(HWND__**)((byte*)b + 32), 177u, (ushort)dwSelection, (ushort)(dwSelection >> 16));
		if (bNoScroll == 0)
		{
			SendMessageA(*(HWND__**)((byte*)b + 32), 183u, 0u, 0);
		}
	}

	internal static unsafe int SetScrollInfo(CScrollBar* b, tagSCROLLINFO* lpScrollInfo, int bRedraw)
	{
		// Passes the object cast to CWnd, plus the constant 2, to abkh. SetScrollPos and
		// GetScrollInfo pass the same 2.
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

	internal static unsafe HINSTANCE__* GetResourceHandle(CDllIsolationWrapperBase* b)
	{
		// The module handle at offset 4 acts as a cache and is looked up only while it is zero. If
		// both lookups below fail, it stays zero and the next call tries again.
		if (*(int*)((byte*)b + 4) == 0)
		{
			CDllIsolationWrapperBase* name = (CDllIsolationWrapperBase*)((byte*)b + 12);
			// First tries a module already loaded under the name held at offset 12.
			HINSTANCE__* module = GetModuleHandleA(abkj((ATL.bd*)name));
			*(HINSTANCE__**)((byte*)b + 4) = module;
			if (module == null)
			{
				// The library is loaded only if no such module exists. The byte at offset 8 is set
				// here, 1 if the load succeeds and 0 if it fails, and it is never written on the
				// first path.
				HINSTANCE__* library = LoadLibraryA(abkj((ATL.bd*)name));
				*(HINSTANCE__**)((byte*)b + 4) = library;
				*(sbyte*)((byte*)b + 8) = (sbyte)(library == null ? 0 : 1);
			}
		}
		return *(HINSTANCE__**)((byte*)b + 4);
	}

	/// <summary>
	/// Width is right minus left (offsets 8 and 0) and height is bottom minus top (offsets 12 and
	/// 4). For example, left 10, top 20, right 50, bottom 80 gives 40 by 60. c is returned.
	/// </summary>
	internal static unsafe CSize* Size(CRect* b, CSize* c)
	{
		*(int*)c = *(int*)((byte*)b + 8) - *(int*)b;
		*(int*)((byte*)c + 4) = *(int*)((byte*)b + 12) - *(int*)((byte*)b + 4);
		return c;
	}

	internal static unsafe void DrawFocusRect(CDC* b, tagRECT* lpRect)
	{
		// Uses the HDC at offset 4 of the object.
		DrawFocusRect(*(HDC__**)((byte*)b + 4), lpRect);
	}

	internal static void UpdateMxw()
	{
		mxw = mxv * 0.016666666666666666;
	}

	internal static void UpdateMxy()
	{
		mxy = mxw * 0.016666666666666666;
	}

	internal static void UpdateMya()
	{
		mya = mxy * 0.5;
	}

	internal static unsafe int* GetData(vi* b)
	{
		return *(int**)((byte*)b + 4);
	}

	internal static unsafe int* ElementAt(vi* b, int nIndex)
	{
		// Valid indexes run from 0 to count minus 1, where the count is the int at offset 8. Any
		// other index, including any index on an empty array, raises an invalid-argument
		// exception.
		if (nIndex >= 0 && nIndex < *(int*)((byte*)b + 8))
		{
			return *(int**)((byte*)b + 4) + nIndex;
		}
		AfxThrowInvalidArgException();
		// Reached only if the exception call returns.
		return null;
	}

	internal static unsafe void Serialize(vi* b, CArchive* c)
	{
		if ((*(int*)((byte*)c + 24) & 1) == 0)
		{
			abkf(c, (uint)(*(int*)((byte*)b + 8)));
		}
		else
		{
			// As in the byte-array Serialize, the buffer and count are re-read after aaih, so the
			// load uses the sizes that aaih leaves.
			aaih(b, (int)abke(c), -1);
		}
		SerializeElements(c, *(int**)((byte*)b + 4), *(int*)((byte*)b + 8));
	}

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
			// Each chunk is capped at 536870911 elements so that the byte count, chunk times 4, is
			// at most 2147483644 and fits a signed 32-bit int. For example, nCount = 3 takes one
			// pass of 12 bytes.
			uint chunk = (remaining < 536870911u) ? remaining : 536870911u;
			uint bytes = chunk * 4u;
			if (storing)
			{
				abkd(ar, data, bytes);
			}
			else if (abkc(ar, data, bytes) != bytes)
			{
				// A read that returns fewer bytes than requested raises an archive exception.
				AfxThrowArchiveException(3, 0);
				return;
			}
			remaining -= chunk;
			// data advances by elements, not bytes, because it is an int pointer.
			data += chunk;
		}
	}

	internal static unsafe int GetCount(CListBox* b)
	{
		return SendMessageA(*(HWND__**)((byte*)b + 32), 395u, 0u, 0);
	}

	internal static unsafe int GetSelItems(CListBox* b, int nMaxItems, int* rgIndex)
	{
		// rgIndex receives up to nMaxItems indexes. Its pointer is sent as the long parameter, and
		// the result is returned.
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
		mys = myr * 0.016666666666666666;
	}

	internal static void UpdateMyu()
	{
		myu = mys * 0.016666666666666666;
	}

	internal static void UpdateMyw()
	{
		myw = myu * 0.5;
	}

	/// <summary>
	/// The chain runs nbr to nbs to nbu, dividing by 60 at each step, and then nbw halves nbu. The
	/// updates must run in that order.
	/// </summary>
	internal static void UpdateNbs()
	{
		nbs = nbr * 0.016666666666666666;
	}

	internal static void UpdateNbu()
	{
		nbu = nbs * 0.016666666666666666;
	}

	internal static void UpdateNbw()
	{
		nbw = nbu * 0.5;
	}

	internal static unsafe void OnSizing(CWnd* b, uint nSide, tagRECT* lpRect)
	{
		// Only the window pointer reaches abip. nSide and lpRect are not used.
		abip(b);
	}

	internal static unsafe void OnDestroy(CWnd* b)
	{
		// Passes the window pointer to abip and discards the result.
		abip(b);
	}
}
