/*
 * Harmony postfix: after CameraController.OnPrefabInit runs, overwrites its private
 * maxOrthographicSize field, which Harmony passes by reference, with Config.MaxZoom.
 */
using HarmonyLib;
using UnityEngine;

namespace FreeCamera.Patches
{
    [HarmonyPatch(typeof(CameraController), "OnPrefabInit")]
    public static class CameraController_OnPrefabInit_SetMaxZoom
    {
        public static void Postfix(ref float ___maxOrthographicSize)
        {
            ___maxOrthographicSize = Config.MaxZoom;
        }
    }
}
