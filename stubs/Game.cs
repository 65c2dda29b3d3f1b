// A plain stand-in for the game, not the game: only the classes and members that the four mods
// patch or call, so that their Harmony patches run on it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Object has a name, an instance ID and destroy methods; this one has no members.
    /// </summary>
    public class Object { }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);

    /// <summary>
    /// The context argument is ignored here, and the message goes to standard output. Unity's
    /// Debug.Log writes to the Unity log and uses the context to mark the object in the editor.
    /// </summary>
    public static void Log(object message, UnityEngine.Object context) => Console.WriteLine(message);
}

public class BuildingDef
{
    public string[] MaterialCategory;
}

public static class BuildingTemplates
{
    public static BuildingDef CreateBuildingDef(string id, string[] construction_materials)
    {
        return new BuildingDef { MaterialCategory = construction_materials };
    }
}

namespace STRINGS
{
    public static class UI
    {
        public static class UNITSUFFIXES
        {
            public static class TEMPERATURE
            {
                public const string CELSIUS = "°C";
                public const string FAHRENHEIT = "°F";
                public const string KELVIN = "K";
            }
        }
    }
}

public static class GameUtil
{
    public enum TemperatureUnit { Celsius, Fahrenheit, Kelvin }

    public enum TemperatureInterpretation { Absolute, Relative }

    public enum TimeSlice { None, PerSecond }

    public static TemperatureUnit temperatureUnit;

    public static int currentCycle;

    public static int GetCurrentCycle() => currentCycle;

    public static float GetTemperatureConvertedFromKelvin(float temp, TemperatureUnit unit)
    {
        switch (unit)
        {
            case TemperatureUnit.Celsius: return temp - 273.15f;
            case TemperatureUnit.Fahrenheit: return temp * 1.8f - 459.67f;
            default: return temp;
        }
    }

    public static float GetTemperatureConvertedToKelvin(float temp)
    {
        switch (temperatureUnit)
        {
            case TemperatureUnit.Celsius: return temp + 273.15f;
            case TemperatureUnit.Fahrenheit: return (temp + 459.67f) / 1.8f;
            default: return temp;
        }
    }

    public static string GetFormattedTemperature(float temp, TimeSlice timeSlice = TimeSlice.None, TemperatureInterpretation interpretation = TemperatureInterpretation.Absolute)
    {
        if (interpretation == TemperatureInterpretation.Absolute)
            temp = GetTemperatureConvertedFromKelvin(temp, temperatureUnit);
        else if (temperatureUnit == TemperatureUnit.Fahrenheit)
            temp *= 1.8f;
        string suffix = temperatureUnit == TemperatureUnit.Celsius ? STRINGS.UI.UNITSUFFIXES.TEMPERATURE.CELSIUS
            : temperatureUnit == TemperatureUnit.Fahrenheit ? STRINGS.UI.UNITSUFFIXES.TEMPERATURE.FAHRENHEIT
            : STRINGS.UI.UNITSUFFIXES.TEMPERATURE.KELVIN;
        return temp.ToString("##0.#") + suffix + (timeSlice == TimeSlice.PerSecond ? "/s" : "");
    }
}

public class CameraController
{
    public static CameraController Instance;

    private float maxOrthographicSize;

    public float x, y;

    public float worldWidth = 256f, worldHeight = 384f;

    public void OnPrefabInit()
    {
        Instance = this;
        maxOrthographicSize = 20f;
    }

    public void SetMaxOrthographicSize(float size) => maxOrthographicSize = size;

    public void ConstrainToWorld()
    {
        x = Math.Max(0f, Math.Min(x, worldWidth));
        y = Math.Max(0f, Math.Min(y, worldHeight));
    }
}

public class WattsonMessage
{
    public void OnDeactivate() => CameraController.Instance.SetMaxOrthographicSize(20f);
}

public class UIScheduler
{
    public static UIScheduler Instance = new UIScheduler();

    private float time;
    private readonly List<(float due, Action<object> callback, object data)> entries = new List<(float, Action<object>, object)>();

    public void Schedule(string name, float time, Action<object> callback, object callback_data, object group)
    {
        entries.Add((this.time + time, callback, callback_data));
    }

    /// <summary>
    /// The host calls this as game time passes; each callback whose time has come runs once.
    /// </summary>
    public void Update(float dt)
    {
        time += dt;
        foreach (var entry in entries.Where(e => e.due <= time).ToList())
        {
            entries.Remove(entry);
            entry.callback(entry.data);
        }
    }
}

public class ReportManager
{
    public class DailyReport
    {
        public int day;
        public List<string> reportEntries = new List<string>();

        public DailyReport(ReportManager manager)
        {
            reportEntries.AddRange(new[] { "Oxygen", "Calories", "Power" });
        }
    }

    private List<DailyReport> dailyReports = new List<DailyReport>();

    public void OnNightTime(object data)
    {
        dailyReports.Add(new DailyReport(this) { day = GameUtil.GetCurrentCycle() });
    }

    /// <summary>
    /// The game calls this once a save's reports are loaded.
    /// </summary>
    public void OnDeserialized() { }
}
