/*
 * A Harmony postfix on GameUtil.GetFormattedTemperature appends the same temperature in the two
 * units other than the player's chosen one, for example Kelvin and Fahrenheit after a Celsius
 * reading. Any exception is logged and leaves the formatted text as it was.
 */
using HarmonyLib;

namespace DisplayAllTemps.Patches {
    [HarmonyPatch(typeof(GameUtil))]
    [HarmonyPatch("GetFormattedTemperature")]
    public static class DisplayAllTemps {
        
        public static void Postfix(float temp, ref string __result, GameUtil.TemperatureInterpretation interpretation, GameUtil.TimeSlice timeSlice)
        {
            try
            {
                // Only absolute readings with no time slice get the extra units, so differences
                // and per-time rates keep their original text.
                if (interpretation != GameUtil.TemperatureInterpretation.Absolute || timeSlice != GameUtil.TimeSlice.None)
                {
                    return;
                }

                // Keeps at most one decimal and drops a trailing dot, so 300.46 becomes "300.5"
                // and 20 becomes "20".
                string format = "##0.#";
                // Kelvin is the common base from which the Celsius and Fahrenheit strings are
                // derived.
                float kelvinValue = GameUtil.GetTemperatureConvertedToKelvin(temp);
                string kelvin = kelvinValue.ToString(format);
                string celcius = GameUtil.GetTemperatureConvertedFromKelvin(kelvinValue, GameUtil.TemperatureUnit.Celsius).ToString(format);
                string fahren = GameUtil.GetTemperatureConvertedFromKelvin(kelvinValue, GameUtil.TemperatureUnit.Fahrenheit).ToString(format);

                string inQuestion;
                string alsoDisplay;
                switch(GameUtil.temperatureUnit)
                {
                    case GameUtil.TemperatureUnit.Celsius:
                    inQuestion = kelvin + (string)STRINGS.UI.UNITSUFFIXES.TEMPERATURE.KELVIN;
                    alsoDisplay = fahren + (string)STRINGS.UI.UNITSUFFIXES.TEMPERATURE.FAHRENHEIT;
                    break;

                    case GameUtil.TemperatureUnit.Fahrenheit:
                    inQuestion = kelvin + (string)STRINGS.UI.UNITSUFFIXES.TEMPERATURE.KELVIN;
                    alsoDisplay = celcius + (string)STRINGS.UI.UNITSUFFIXES.TEMPERATURE.CELSIUS;
                    break;

                    case GameUtil.TemperatureUnit.Kelvin:
                    inQuestion = celcius + (string)STRINGS.UI.UNITSUFFIXES.TEMPERATURE.CELSIUS;
                    alsoDisplay = fahren + (string)STRINGS.UI.UNITSUFFIXES.TEMPERATURE.FAHRENHEIT;
                    break;

                    // An unrecognised display unit leaves __result unchanged.
                    default:
                    return;
                }

                // add to __result
                __result =  __result + ", ("+ inQuestion + ", " + alsoDisplay + ")";
            }
            catch (System.Exception ex)
            {
                // __result is only assigned as the last step, so a failure before it returns the
                // game's own string.
                Debug.Log("DisplayAllTemps: " + ex, null);
            }
        }
    }
}
