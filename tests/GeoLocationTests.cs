/*
 * Tests GeoLocation against a local lookup service. The constructor starts the service for each
 * test and Dispose kills it; xUnit builds a new instance of the class per test, so each test gets
 * its own service. The tests check the properties filled by both lookup methods, the false result
 * for an address the service cannot place, and how codes and the current culture map to a
 * Continent.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using PRIVEVEX.Noah.CommonUtil;
using Xunit;

namespace Tests
{
    public class GeoLocationTests : IDisposable
    {
        private readonly Process _service;

        public GeoLocationTests()
        {
            _service = Process.Start(new ProcessStartInfo("mono", "GeoLookupService.exe")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false, RedirectStandardOutput = true
            });
            // The constructor waits for the service's first line, so no lookup is sent before the
            // service is listening.
            Assert.StartsWith("lookup services on", _service.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            _service.Kill();
            // Waiting for the exit makes sure the process has ended before the next test starts
            // another one.
            _service.WaitForExit();
        }

        [Fact]
        public void LookupFillsThePropertiesAndTheContinent()
        {
            GeoLocation freegeoip = new GeoLocation();
            Assert.True(freegeoip.GetGeoLocationFreegeoip("198.51.100.7"));
            // The freegeoip lookup fills more fields than ipinfo, including country name, region
            // code and metro code.
            Assert.Equal(new[] { "198.51.100.7", "DE", "Germany", "BE", "Berlin", "Berlin", "10115", "Europe/Berlin", "52.5200", "13.4050", "0" },
                new[] { freegeoip.IP, freegeoip.CountryCode, freegeoip.CountryName, freegeoip.RegionCode, freegeoip.RegionName, freegeoip.City,
                    freegeoip.ZipCode, freegeoip.TimeZone, freegeoip.Latitude, freegeoip.Longitude, freegeoip.MetroCode });
            Assert.Equal(Continent.Europe, freegeoip.GetContinent());

            GeoLocation ipinfo = new GeoLocation();
            Assert.True(ipinfo.GetGeoLocationIpinfo("192.0.2.10"));
            Assert.Equal(new[] { "192.0.2.10", "US", "California", "Mountain View", "94043", "America/Los_Angeles", "37.3860", "-122.0838" },
                new[] { ipinfo.IP, ipinfo.CountryCode, ipinfo.RegionName, ipinfo.City, ipinfo.ZipCode, ipinfo.TimeZone, ipinfo.Latitude, ipinfo.Longitude });
            // The string form of the continent is spaced, unlike the enum name.
            Assert.Equal("North America", ipinfo.GetContinentAsString());
        }

        [Fact]
        public void AddressTheServiceCannotPlaceIsFalse()
        {
            Assert.False(new GeoLocation().GetGeoLocationFreegeoip("100.64.0.1"));
            GeoLocation ipinfo = new GeoLocation();
            Assert.False(ipinfo.GetGeoLocationIpinfo("100.64.0.1"));
            // A failed lookup leaves the continent as NotDetected.
            Assert.Equal(Continent.NotDetected, ipinfo.GetContinent());
        }

        [Fact]
        public void ContinentTables()
        {
            GeoLocation location = new GeoLocation();
            // An unknown code maps to NotDetected rather than throwing.
            Assert.Equal(Continent.NotDetected, location.ContinentFromAbb("XX"));
            // NA is North America as a continent, but Namibia, in Africa, as a country.
            Assert.Equal(Continent.NorthAmerica, location.ContinentFromAbb("NA"));
            Assert.True(location.GetGeoLocationFreegeoip("203.0.113.5"));
            // After a successful lookup, GetContinent gives the continent of the country the
            // service returned for this address.
            Assert.Equal(Continent.Africa, location.GetContinent());

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The culture is switched to en-AU, whose region maps to Oceania, and then restored
            // for the tests that follow.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-AU");
            Assert.Equal(Continent.Oceania, location.GetContinentFromCurrentCulture());
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
