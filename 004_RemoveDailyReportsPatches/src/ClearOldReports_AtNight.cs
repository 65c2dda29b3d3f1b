/*
 * After ReportManager runs its night-time step, this empties the entries of every daily report
 * except the last five in its private list. The report objects themselves stay in place, and any
 * exception is only logged.
 */
using HarmonyLib;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RemoveDailyReports.Patches
{
    [HarmonyPatch(typeof(ReportManager))]
    [HarmonyPatch("OnNightTime")]
    public static class ClearOldReports_AtNight
    {
        public static void Postfix(ref List<ReportManager.DailyReport> ___dailyReports)
        {
            try
            {
                const int MaxReportsToKeep = 5;
                var totalReports = ___dailyReports.Count();

                if (totalReports > MaxReportsToKeep)
                {
                    // With 8 reports, Take(3) empties the first three entries lists and leaves the
                    // last five untouched.
                    foreach (var r in ___dailyReports.Take(totalReports - MaxReportsToKeep))
                        r.reportEntries.Clear();
                }
            }
            catch (Exception e)
            {
                Debug.Log($"Error while clearing old reports at night: {e}");
            }
        }
    }
}
