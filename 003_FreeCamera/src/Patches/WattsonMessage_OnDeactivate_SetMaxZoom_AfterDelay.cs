/*
 * After WattsonMessage.OnDeactivate runs, schedules a delayed callback that applies Config.MaxZoom
 * through CameraController.SetMaxOrthographicSize, logging rather than throwing if scheduling
 * fails.
 */
using System;
using HarmonyLib;
using UnityEngine;

namespace FreeCamera.Patches
{
    [HarmonyPatch(typeof(WattsonMessage), "OnDeactivate")]
    public static class WattsonMessage_OnDeactivate_SetMaxZoom_AfterDelay
    {
        public static void Postfix()
        {
            try
            {
                UIScheduler.Instance.Schedule("setZoomAfter_fadeInUI", 3f, (data) =>
                {
                    CameraController.Instance.SetMaxOrthographicSize(Config.MaxZoom);
                }, null, null);

            }
            catch (Exception e)
            {
                Debug.Log("FreeCamera: Failed to schedule a change of max camera zoom after world start." + e);
            }
        }
    }
}
