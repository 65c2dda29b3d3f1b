/*
 * Harmony prefix that disables CameraController.ConstrainToWorld: returning false makes Harmony
 * skip the original method body on every call.
 */
using HarmonyLib;
using UnityEngine;

namespace FreeCamera.Patches
{
    public static class RemoveConstraint
    {
        [HarmonyPatch(typeof(CameraController), "ConstrainToWorld")]
        public static class FreeTheCamera
        {
            public static bool Prefix()
            {
                return false;
            }
        }
    }
}
