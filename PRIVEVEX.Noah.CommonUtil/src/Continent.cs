namespace PRIVEVEX.Noah.CommonUtil
{
    /// <summary>
    /// The continents of GeoLocation's ContinentToFullName table, and NotDetected when none is
    /// known.
    /// </summary>
    public enum Continent
    {
        NotDetected,
        Asia,
        Africa,
        NorthAmerica,
        Europe,
        SouthAmerica,
        Antarctica,
        Oceania
    }
}
