// Does the game's part: loads the four mods with Harmony, then plays a short session on the stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using HarmonyLib;

// Every mod assembly is patched before any game method below runs, so each call already goes
// through the patches. PatchAll applies all patch classes in an assembly, and each mod gets its
// own Harmony instance named after its assembly.
foreach (var assembly in new[] {
    typeof(LiquefiableSculptures.LiquefiableSculptures).Assembly,
    typeof(DisplayAllTemps.Patches.DisplayAllTemps).Assembly,
    typeof(FreeCamera.Config).Assembly,
    typeof(RemoveDailyReports.Patches.ClearOldReports_AtNight).Assembly })
    new Harmony(assembly.GetName().Name).PatchAll(assembly);

// Window is built alongside the ice sculpture so the two results can be compared.
foreach (var (id, materials) in new[] { ("IceSculpture", new[] { "ICE" }), ("Window", new[] { "METAL", "GLASS" }) })
    Console.WriteLine($"{id}: {string.Join(", ", BuildingTemplates.CreateBuildingDef(id, materials).MaterialCategory)}");

foreach (GameUtil.TemperatureUnit unit in Enum.GetValues(typeof(GameUtil.TemperatureUnit)))
{
    // GetFormattedTemperature reads this static unit, so it must be set before each call. The loop
    // ends on Kelvin, the last enum value.
    GameUtil.temperatureUnit = unit;
    Console.WriteLine($"293.15 K in {unit}: {GameUtil.GetFormattedTemperature(293.15f)}");
}
// Relative skips the conversion from Kelvin. In Kelvin, 5 therefore stays 5.
Console.WriteLine($"A difference of 5 K: {GameUtil.GetFormattedTemperature(5f, interpretation: GameUtil.TemperatureInterpretation.Relative)}");

var camera = new CameraController { x = -100f, y = 1000f };
// The accessor reads the private field anew on each .Value, so one handle serves all three
// printouts.
var maxZoom = Traverse.Create(camera).Field<float>("maxOrthographicSize");
// OnPrefabInit sets CameraController.Instance, which WattsonMessage.OnDeactivate dereferences, so
// it has to come first.
camera.OnPrefabInit();
Console.WriteLine($"Zoom limit at load: {maxZoom.Value}");
camera.ConstrainToWorld();
Console.WriteLine($"Camera outside the world after ConstrainToWorld: ({camera.x}, {camera.y})");
new WattsonMessage().OnDeactivate();
Console.WriteLine($"Zoom limit as the welcome message closes: {maxZoom.Value}");
// This advances the scheduler's clock and runs every callback that is due by then.
UIScheduler.Instance.Update(3f);
Console.WriteLine($"Zoom limit 3 seconds later: {maxZoom.Value}");

var manager = new ReportManager();
var reports = Traverse.Create(manager).Field<List<ReportManager.DailyReport>>("dailyReports");
// OnNightTime stamps each new report with this cycle as its day.
for (GameUtil.currentCycle = 1; GameUtil.currentCycle <= 8; GameUtil.currentCycle++)
{
    manager.OnNightTime(null);
    Console.WriteLine($"Night {GameUtil.currentCycle}, entries per report: {string.Join(" ", reports.Value.Select(r => r.reportEntries.Count))}");
}

var loaded = new ReportManager();
reports = Traverse.Create(loaded).Field<List<ReportManager.DailyReport>>("dailyReports");
// Range(3, 7) gives days 3 to 9, so days 0 to 2 are absent at cycle 10.
reports.Value = Enumerable.Range(3, 7).Select(day => new ReportManager.DailyReport(loaded) { day = day }).ToList();
GameUtil.currentCycle = 10;
loaded.OnDeserialized();
Console.WriteLine($"Save at cycle 10 with 7 reports, after loading (day: entries): {string.Join(", ", reports.Value.Select(r => $"{r.day}: {r.reportEntries.Count}"))}");
