/*
 * Looks up the first argument, or a fixed sample when there is none, through GeoLocation's two
 * lookup methods, each on its own instance. Each line prints that method's result, the fields it
 * filled and the continent. A third instance prints the continent of the current culture.
 */
using System;
using PRIVEVEX.Noah.CommonUtil;

namespace GeoLocationExample
{
    /// <summary>
    /// Looks an address up through both services and prints what GeoLocation found.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string ip = args.Length > 0 ? args[0] : "198.51.100.7";
            GeoLocation freegeoip = new GeoLocation();
            // The lookup call is the first format argument, and C# evaluates arguments left to
            // right, so the fields are read after the lookup has filled them.
            Console.WriteLine("freegeoip: {0} {1} {2} {3} {4} {5} {6} {7}, continent {8}", freegeoip.GetGeoLocationFreegeoip(ip), freegeoip.IP, freegeoip.CountryCode,
                freegeoip.CountryName, freegeoip.RegionName, freegeoip.City, freegeoip.Latitude, freegeoip.Longitude, freegeoip.GetContinent());
            GeoLocation ipinfo = new GeoLocation();
            Console.WriteLine("ipinfo: {0} {1} {2} {3} {4} {5} {6}, continent {7}", ipinfo.GetGeoLocationIpinfo(ip), ipinfo.IP, ipinfo.CountryCode,
                ipinfo.RegionName, ipinfo.City, ipinfo.Latitude, ipinfo.Longitude, ipinfo.GetContinentAsString());
            Console.WriteLine("continent of the current culture: " + new GeoLocation().GetContinentFromCurrentCulture());
        }
    }
}
