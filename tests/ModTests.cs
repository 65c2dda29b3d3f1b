/*
 * Checks what the four mods change in the game classes: the building materials, temperature text,
 * camera limits and daily reports. The static constructor patches everything once, and each test
 * then calls the game methods and inspects the results, reading private fields by name through
 * Harmony's Traverse. The tests share static state (the temperature unit, the current cycle, the
 * camera instance and the scheduler with its running clock), which is why they run one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using HarmonyLib;
using Xunit;

// The mods' patches change the stand-in's static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ModTests
{
    /// <summary>
    /// Runs once, before the first test touches the class, so each method is patched only once for
    /// the whole run.
    /// </summary>
    static ModTests()
    {
        // As the game's loader does: every patch class in each mod's assembly.
        foreach (var assembly in new[] {
            typeof(LiquefiableSculptures.LiquefiableSculptures).Assembly,
            typeof(DisplayAllTemps.Patches.DisplayAllTemps).Assembly,
            typeof(FreeCamera.Config).Assembly,
            typeof(RemoveDailyReports.Patches.ClearOldReports_AtNight).Assembly })
            new Harmony(assembly.GetName().Name).PatchAll(assembly);
    }

    [Fact]
    public void IceSculptureIsMadeOfLiquefiableMaterialsOnly()
    {
        Assert.Equal(new[] { "LIQUIFIABLE" }, BuildingTemplates.CreateBuildingDef("IceSculpture", new[] { "ICE" }).MaterialCategory);
        Assert.Equal(new[] { "METAL", "GLASS" }, BuildingTemplates.CreateBuildingDef("Window", new[] { "METAL", "GLASS" }).MaterialCategory);
    }

    [Fact]
    public void AbsoluteTemperaturesCarryTheOtherTwoUnits()
    {
        // 293.15 K is 20 °C and 68 °F (293.15 × 1.8 − 459.67). Kelvin shows as 293.2 because the
        // "##0.#" format keeps one decimal.
        foreach (var (unit, expected) in new[] {
            (GameUtil.TemperatureUnit.Kelvin, "293.2K, (20°C, 68°F)"),
            (GameUtil.TemperatureUnit.Fahrenheit, "68°F, (293.2K, 20°C)"),
            (GameUtil.TemperatureUnit.Celsius, "20°C, (293.2K, 68°F)") })
        {
            // The formatter reads the static unit, so it is set before each call. The last tuple
            // leaves Celsius, which the two checks after the loop depend on.
            GameUtil.temperatureUnit = unit;
            Assert.Equal(expected, GameUtil.GetFormattedTemperature(293.15f));
        }
        // Differences and rates stay as the game wrote them.
        Assert.Equal("5°C", GameUtil.GetFormattedTemperature(5f, interpretation: GameUtil.TemperatureInterpretation.Relative));
        Assert.Equal("20°C/s", GameUtil.GetFormattedTemperature(293.15f, GameUtil.TimeSlice.PerSecond));
    }

    /// <summary>
    /// The field is found by name at run time, so renaming it fails only when the tests run, not at
    /// compile time.
    /// </summary>
    static float MaxZoom(CameraController camera) => Traverse.Create(camera).Field<float>("maxOrthographicSize").Value;

    [Fact]
    public void ZoomLimitIsRaisedAtLoad()
    {
        var camera = new CameraController();
        camera.OnPrefabInit();
        Assert.Equal(350f, MaxZoom(camera));
    }

    [Fact]
    public void CameraIsNotHeldToTheWorld()
    {
        var camera = new CameraController { x = -100f, y = 1000f };
        camera.ConstrainToWorld();
        // The unpatched method would clamp to 0–256 and 0–384, giving (0, 384).
        Assert.Equal((-100f, 1000f), (camera.x, camera.y));
    }

    [Fact]
    public void ZoomLimitIsRaisedAgainThreeSecondsAfterTheWelcomeMessage()
    {
        var camera = new CameraController();
        camera.OnPrefabInit();
        new WattsonMessage().OnDeactivate();
        Assert.Equal(20f, MaxZoom(camera));
        // The two steps add up to the three-second delay: the first must leave the limit at 20,
        // and only the second may raise it to 350.
        UIScheduler.Instance.Update(2.9f);
        Assert.Equal(20f, MaxZoom(camera));
        UIScheduler.Instance.Update(0.1f);
        Assert.Equal(350f, MaxZoom(camera));
    }

    static List<ReportManager.DailyReport> Reports(ReportManager manager) => Traverse.Create(manager).Field<List<ReportManager.DailyReport>>("dailyReports").Value;

    [Fact]
    public void AllButTheNewestFiveReportsAreEmptiedAtNight()
    {
        var manager = new ReportManager();
        for (int night = 1; night <= 8; night++)
        {
            manager.OnNightTime(null);
            // For night 7, Range(0, 7) with i < 2 gives 0 0 3 3 3 3 3: all but the newest five
            // reports are empty.
            Assert.Equal(Enumerable.Range(0, night).Select(i => i < night - 5 ? 0 : 3), Reports(manager).Select(r => r.reportEntries.Count));
        }
    }

    [Fact]
    public void MissingReportsAreAddedFirstOnLoad()
    {
        var manager = new ReportManager();
        var stored = Enumerable.Range(3, 7).Select(day => new ReportManager.DailyReport(manager) { day = day }).ToList();
        // ToList gives the manager its own list, so stored keeps the saved reports in order for
        // the comparison below.
        Traverse.Create(manager).Field("dailyReports").SetValue(stored.ToList());
        GameUtil.currentCycle = 10;
        manager.OnDeserialized();
        var reports = Reports(manager);
        Assert.Equal(Enumerable.Range(0, 10), reports.Select(r => r.day));
        Assert.All(reports.Take(3), r => Assert.Empty(r.reportEntries));
        // DailyReport does not override Equals, so this checks that the same report objects
        // remain, after the three added ones.
        Assert.Equal(stored, reports.Skip(3));

        // A second load must add nothing, since days 0 to 9 are already present.
        manager.OnDeserialized();
        Assert.Equal(10, Reports(manager).Count);
    }
}
