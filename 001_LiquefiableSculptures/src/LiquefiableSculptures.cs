/*
 * Before BuildingTemplates.CreateBuildingDef runs, a Harmony prefix rewrites the IceSculpture's
 * construction materials.
 */
using HarmonyLib;

namespace LiquefiableSculptures {
  [HarmonyPatch(typeof(BuildingTemplates))]
  [HarmonyPatch("CreateBuildingDef")]
  public static class LiquefiableSculptures {
    public static void
    Prefix(string id, ref string[] construction_materials) {
      if (id == "IceSculpture") {
        // Assigning through ref replaces the argument the original method receives, so only
        // LIQUIFIABLE material is required.
        construction_materials = new string[] { "LIQUIFIABLE" };
      }
    }
  }
}
