using System.Globalization;

public static class Customfun
{
    /// <summary>
    /// Maps v from the input range onto the output range, without clamping.
    /// </summary>
    public static float Map(float v, float inMin, float inMax, float outMin, float outMax)
    {
        return outMin + (v - inMin) * (outMax - outMin) / (inMax - inMin);
    }

    /// <summary>
    /// Whole amounts below a thousand, then K, M and B with one decimal: 1500 is "1.5K".
    /// </summary>
    public static string ToMoney(float amount)
    {
        if (amount >= 1000000000f)
            return (amount / 1000000000f).ToString("0.#", CultureInfo.InvariantCulture) + "B";
        if (amount >= 1000000f)
            return (amount / 1000000f).ToString("0.#", CultureInfo.InvariantCulture) + "M";
        if (amount >= 1000f)
            return (amount / 1000f).ToString("0.#", CultureInfo.InvariantCulture) + "K";
        return amount.ToString("0", CultureInfo.InvariantCulture);
    }
}
