/*
 * After a ReportManager is deserialized, this pads the front of its private daily-report list with
 * empty reports until the list is as long as the current cycle number; any exception is only
 * logged.
 */
using HarmonyLib;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RemoveDailyReports.Patches
{
    public static class FixMissingReports {
        [HarmonyPatch(typeof(ReportManager))]
        [HarmonyPatch("OnDeserialized")]
        public static class ReportManager_FixMissingReports
        {
            public static void Postfix(ReportManager __instance, ref List<ReportManager.DailyReport> ___dailyReports)
            {
                try
                {
                    int currentCycle = GameUtil.GetCurrentCycle();
                    int existingReports = ___dailyReports.Count();
                    // With cycle 10 and 7 stored reports, 3 are missing; zero or fewer adds
                    // nothing.
                    int missingReports = currentCycle - existingReports;

                    if (missingReports > 0)
                    {
                        var reportsToAdd = new ReportManager.DailyReport[missingReports];
                        for (int index = 0; index < missingReports; index++)
                        {
                            // Placeholders get days 0 through missingReports-1, and their entries
                            // are emptied after construction.
                            var dailyReport = new ReportManager.DailyReport(__instance) { day = index };
                            dailyReport.reportEntries.Clear();
                            reportsToAdd[index] = dailyReport;
                        }
                        // Inserting at index 0 keeps the stored reports after the placeholders.
                        ___dailyReports.InsertRange(0, reportsToAdd);
                    }
                }
                catch (Exception e)
                {
                    Debug.Log($"RDR: Error while trying to fix missing daily reports: {e}");
                }
            }
        }
    }
}
