/*
 * Detects whether another copy of this program is running, either through a named mutex or by
 * scanning processes for the current name. A set hotfix delegate replaces each method.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using System.Threading;

using XLua;

public class RALREVANProcessCheck  {
	private static DelegateBridge _c__Hotfix0_ctor;

	private static DelegateBridge __Hotfix0_CheckMultiInstance;

	private static DelegateBridge __Hotfix0_GetExistProcess;

	private static DelegateBridge __Hotfix1_GetExistProcess;

	public RALREVANProcessCheck() : base()
	{
		if (_c__Hotfix0_ctor != null) {
			_c__Hotfix0_ctor.__Gen_Delegate_Imp2(this);
		}
	}

	private static Mutex mutex;

	public static bool CheckMultiInstance()
	{
		if (__Hotfix0_CheckMultiInstance != null) {
			return __Hotfix0_CheckMultiInstance.__Gen_Delegate_Imp58();
		}
       
        bool flag = true;
        mutex = new Mutex(true, "_TEST_Mutex_", out flag);
        // The returned flag comes only from this Global-namespace mutex, which is visible across
        // user sessions. True means this call created it. The static field keeps it referenced.
        mutex = new Mutex(true, "Global\\_TEST_Mutex_", out flag);
        return flag;
    }

	public static Process GetExistProcess()
	{
		if (__Hotfix0_GetExistProcess != null) {
			return __Hotfix0_GetExistProcess.__Gen_Delegate_Imp842();
		}
		try {
			Process processCurrent = Process.GetCurrentProcess();
			Process[] proceses = Process.GetProcesses();
			if ((proceses == null) || (proceses.Length == 0))
				return null;
			foreach (Process p in proceses) {
				// Processes that throw when queried are skipped, and any other failure ends in
				// null.
				try {
                    // Names are compared in upper case, so the match ignores case. Contains is a
                    // quick filter before the exact name check, and the Id test excludes this
                    // process itself.
                    if (!p.ProcessName.ToUpper().Contains(processCurrent.ProcessName.ToUpper()))
                        continue;
                    if ((p.Id != processCurrent.Id) && (p.ProcessName.ToUpper() == processCurrent.ProcessName.ToUpper()))
					{
						return p;
					}
				} catch {
				}
			}
		} catch {
		}
		return null;
	}

	public static bool GetExistProcess(string name)
	{
		if (__Hotfix1_GetExistProcess != null) {
			return __Hotfix1_GetExistProcess.__Gen_Delegate_Imp19(name);
		}
		Process[] oProcesses = Process.GetProcessesByName(name);
		if (oProcesses.Length > 0) {
			return true;
		} else {
			return false;
		}
	}
}
