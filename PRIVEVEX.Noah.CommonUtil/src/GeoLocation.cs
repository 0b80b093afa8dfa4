/*
 * Finds where an IP address is located, using either of two web services, and maps a country code
 * to its continent. GetGeoLocationFreegeoip reads an XML answer and GetGeoLocationIpinfo reads a
 * JSON answer. Both write the same public properties, so the instance holds whichever lookup ran
 * last. The continent methods read CountryCode, or the current culture's region, and go through
 * two tables: country code to continent abbreviation, then abbreviation to the Continent enum or a
 * full name.
 */
using System.Xml;
using System.Windows;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Net;
using System.Web.Script.Serialization;

namespace PRIVEVEX.Noah.CommonUtil
{
    public class GeoLocation
    {
        public string IP { get; private set; }

        public string CountryCode { get; private set; }

        public string CountryName { get; private set; }

        public string RegionCode { get; private set; }

        public string RegionName { get; private set; }

        public string City { get; private set; }

        public string ZipCode { get; private set; }

        public string TimeZone { get; private set; }

        public string Latitude { get; private set; }

        public string Longitude { get; private set; }

        public string MetroCode { get; private set; }

        /// <summary>
        /// Leaves every property null; they get their values only from GetGeoLocationFreegeoip or
        /// GetGeoLocationIpinfo.
        /// </summary>
        public GeoLocation()
        {
        }

        /// <summary>
        /// The services' base addresses, from the settings FreegeoipUrl and IpinfoUrl.
        /// </summary>
        private static string FreegeoipUrl
        {
            get { return ConfigurationManager.AppSettings["FreegeoipUrl"] ?? "http://freegeoip.net/xml/"; }
        }

        private static string IpinfoUrl
        {
            // The request path is built as this base, the address, then "/json", so the base must
            // end with a slash.
            get { return ConfigurationManager.AppSettings["IpinfoUrl"] ?? "http://ipinfo.io/"; }
        }

        /// <summary>
        /// Sets the properties from the ipinfo service's JSON answer; "loc" holds latitude and
        /// longitude separated by a comma.
        /// </summary>
        private void SetValues(string json)
        {
            // Each JSON field becomes a dictionary entry; nested objects and numbers keep their
            // deserialized types.
            Dictionary<string, object> values = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);
            // Gives null for a missing key and also for any value that is not a string, through
            // the "as" cast.
            Func<string, string> value = key => values.ContainsKey(key) ? values[key] as string : null;
            // CountryName, RegionCode and MetroCode are not set here, so they keep whatever an
            // earlier freegeoip lookup left in them.
            IP = value("ip");
            CountryCode = value("country");
            RegionName = value("region");
            City = value("city");
            ZipCode = value("postal");
            TimeZone = value("timezone");
            // For "59.9,10.7", Split gives two parts, Latitude "59.9" and Longitude "10.7"; a
            // missing "loc" splits "" into one empty part, so both stay null.
            string[] loc = (value("loc") ?? "").Split(',');
            Latitude = loc.Length == 2 ? loc[0] : null;
            Longitude = loc.Length == 2 ? loc[1] : null;
        }

        /// <summary>
        /// The location as text: city, region and country.
        /// </summary>
        private string GetGeoLocation()
        {
            // Prefers the country name and falls back to the code, so with City "Oslo", RegionName
            // "Oslo" and only CountryCode "NO" the result is "Oslo, Oslo, NO"; a null part shows
            // as empty text.
            return string.Format("{0}, {1}, {2}", City, RegionName, CountryName ?? CountryCode);
        }

        /// <summary>
        /// The text of the first element named Tag, or null when the document has none.
        /// </summary>
        private static string GetXMLValue(XmlDocument doc, string Tag)
        {
            // Matching on the tag name is case-sensitive and searches the whole document in
            // document order.
            XmlNodeList nodes = doc.GetElementsByTagName(Tag);
            return nodes.Count == 0 ? null : nodes[0].InnerText;
        }

        private void GetGeoLocationFreegeoip1(string ip)
        {
            XmlDocument doc = new XmlDocument();
            // The download and parse happen before any property is set; a WebException or
            // XmlException thrown here leaves the previous values unchanged.
            using (WebClient client = new WebClient())
                doc.LoadXml(client.DownloadString(FreegeoipUrl + ip));
            // Each tag the answer lacks sets its property to null, overwriting an earlier lookup's
            // value.
            IP = GetXMLValue(doc, "IP");
            CountryCode = GetXMLValue(doc, "CountryCode");
            CountryName = GetXMLValue(doc, "CountryName");
            RegionCode = GetXMLValue(doc, "RegionCode");
            RegionName = GetXMLValue(doc, "RegionName");
            City = GetXMLValue(doc, "City");
            ZipCode = GetXMLValue(doc, "ZipCode");
            TimeZone = GetXMLValue(doc, "TimeZone");
            Latitude = GetXMLValue(doc, "Latitude");
            Longitude = GetXMLValue(doc, "Longitude");
            MetroCode = GetXMLValue(doc, "MetroCode");
        }

        private bool GetGeoLocationIpinfo1(string ip)
        {
            using (WebClient client = new WebClient())
                SetValues(client.DownloadString(IpinfoUrl + ip + "/json"));
            // A country code is the success test, so an answer without one counts as a failure
            // even when the request succeeded.
            return !string.IsNullOrEmpty(CountryCode);
        }

        /// <summary>
        /// Queries the freegeoip service for the given address; false when the service cannot
        /// place it or cannot be reached.
        /// </summary>
        public bool GetGeoLocationFreegeoip(string IP)
        {
            // Only WebException is caught; any other exception, such as an XmlException from
            // LoadXml, passes to the caller.
            try
            {
                GetGeoLocationFreegeoip1(IP);
                // The same country-code test as the ipinfo path, so both public lookups report
                // success the same way.
                return !string.IsNullOrEmpty(CountryCode);
            }
            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>
        /// Queries the ipinfo service for the given address; false when the service cannot place
        /// it or cannot be reached.
        /// </summary>
        public bool GetGeoLocationIpinfo(string ip)
        {
            try
            {
                return GetGeoLocationIpinfo1(ip);
            }
            catch (WebException)
            {
                return false;
            }
        }
        /// <summary>
        /// With its spaces removed, each full name must match a member name of Continent, because
        /// ContinentFromAbb parses it with Enum.Parse; for example "North America" must match
        /// NorthAmerica.
        /// </summary>
        private static string[,] ContinentToFullName = {
            {"AS", "Asia"},
            {"AF", "Africa"},
            {"NA", "North America"},
            {"EU", "Europe"},
            {"SA", "South America"},
            {"AN", "Antarctica"},
            {"OC", "Oceania"}
        };

        /// <summary>
        /// Country code to continent abbreviation; both columns are upper-case, and lookups compare
        /// them exactly.
        /// </summary>
        private static string[,] ContryContinent =
{
{"AF", "AS"},
{"AX", "EU"},
{"AL", "EU"},
{"DZ", "AF"},
{"AS", "OC"},
{"AD", "EU"},
{"AO", "AF"},
{"AI", "NA"},
{"AQ", "AN"},
{"AG", "NA"},
{"AR", "SA"},
{"AM", "AS"},
{"AW", "NA"},
{"AU", "OC"},
{"AT", "EU"},
{"AZ", "AS"},
{"BS", "NA"},
{"BH", "AS"},
{"BD", "AS"},
{"BB", "NA"},
{"BY", "EU"},
{"BE", "EU"},
{"BZ", "NA"},
{"BJ", "AF"},
{"BM", "NA"},
{"BT", "AS"},
{"BO", "SA"},
{"BQ", "NA"},
{"BA", "EU"},
{"BW", "AF"},
{"BV", "AN"},
{"BR", "SA"},
{"IO", "AS"},
{"BN", "AS"},
{"BG", "EU"},
{"BF", "AF"},
{"BI", "AF"},
{"KH", "AS"},
{"CM", "AF"},
{"CA", "NA"},
{"CV", "AF"},
{"KY", "NA"},
{"CF", "AF"},
{"TD", "AF"},
{"CL", "SA"},
{"CN", "AS"},
{"CX", "AS"},
{"CC", "AS"},
{"CO", "SA"},
{"KM", "AF"},
{"CD", "AF"},
{"CG", "AF"},
{"CK", "OC"},
{"CR", "NA"},
{"CI", "AF"},
{"HR", "EU"},
{"CU", "NA"},
{"CW", "NA"},
{"CY", "AS"},
{"CZ", "EU"},
{"DK", "EU"},
{"DJ", "AF"},
{"DM", "NA"},
{"DO", "NA"},
{"EC", "SA"},
{"EG", "AF"},
{"SV", "NA"},
{"GQ", "AF"},
{"ER", "AF"},
{"EE", "EU"},
{"ET", "AF"},
{"FK", "SA"},
{"FO", "EU"},
{"FJ", "OC"},
{"FI", "EU"},
{"FR", "EU"},
{"GF", "SA"},
{"PF", "OC"},
{"TF", "AN"},
{"GA", "AF"},
{"GM", "AF"},
{"GE", "AS"},
{"DE", "EU"},
{"GH", "AF"},
{"GI", "EU"},
{"GR", "EU"},
{"GL", "NA"},
{"GD", "NA"},
{"GP", "NA"},
{"GU", "OC"},
{"GT", "NA"},
{"GG", "EU"},
{"GN", "AF"},
{"GW", "AF"},
{"GY", "SA"},
{"HT", "NA"},
{"HM", "AN"},
{"VA", "EU"},
{"HN", "NA"},
{"HK", "AS"},
{"HU", "EU"},
{"IS", "EU"},
{"IN", "AS"},
{"ID", "AS"},
{"IR", "AS"},
{"IQ", "AS"},
{"IE", "EU"},
{"IM", "EU"},
{"IL", "AS"},
{"IT", "EU"},
{"JM", "NA"},
{"JP", "AS"},
{"JE", "EU"},
{"JO", "AS"},
{"KZ", "AS"},
{"KE", "AF"},
{"KI", "OC"},
{"KP", "AS"},
{"KR", "AS"},
{"KW", "AS"},
{"KG", "AS"},
{"LA", "AS"},
{"LV", "EU"},
{"LB", "AS"},
{"LS", "AF"},
{"LR", "AF"},
{"LY", "AF"},
{"LI", "EU"},
{"LT", "EU"},
{"LU", "EU"},
{"MO", "AS"},
{"MK", "EU"},
{"MG", "AF"},
{"MW", "AF"},
{"MY", "AS"},
{"MV", "AS"},
{"ML", "AF"},
{"MT", "EU"},
{"MH", "OC"},
{"MQ", "NA"},
{"MR", "AF"},
{"MU", "AF"},
{"YT", "AF"},
{"MX", "NA"},
{"FM", "OC"},
{"MD", "EU"},
{"MC", "EU"},
{"MN", "AS"},
{"ME", "EU"},
{"MS", "NA"},
{"MA", "AF"},
{"MZ", "AF"},
{"MM", "AS"},
{"NA", "AF"},
{"NR", "OC"},
{"NP", "AS"},
{"NL", "EU"},
{"NC", "OC"},
{"NZ", "OC"},
{"NI", "NA"},
{"NE", "AF"},
{"NG", "AF"},
{"NU", "OC"},
{"NF", "OC"},
{"MP", "OC"},
{"NO", "EU"},
{"OM", "AS"},
{"PK", "AS"},
{"PW", "OC"},
{"PS", "AS"},
{"PA", "NA"},
{"PG", "OC"},
{"PY", "SA"},
{"PE", "SA"},
{"PH", "AS"},
{"PN", "OC"},
{"PL", "EU"},
{"PT", "EU"},
{"PR", "NA"},
{"QA", "AS"},
{"RE", "AF"},
{"RO", "EU"},
{"RU", "EU"},
{"RW", "AF"},
{"BL", "NA"},
{"SH", "AF"},
{"KN", "NA"},
{"LC", "NA"},
{"MF", "NA"},
{"PM", "NA"},
{"VC", "NA"},
{"WS", "OC"},
{"SM", "EU"},
{"ST", "AF"},
{"SA", "AS"},
{"SN", "AF"},
{"RS", "EU"},
{"SC", "AF"},
{"SL", "AF"},
{"SG", "AS"},
{"SX", "NA"},
{"SK", "EU"},
{"SI", "EU"},
{"SB", "OC"},
{"SO", "AF"},
{"ZA", "AF"},
{"GS", "AN"},
{"SS", "AF"},
{"ES", "EU"},
{"LK", "AS"},
{"SD", "AF"},
{"SR", "SA"},
{"SJ", "EU"},
{"SZ", "AF"},
{"SE", "EU"},
{"CH", "EU"},
{"SY", "AS"},
{"TW", "AS"},
{"TJ", "AS"},
{"TZ", "AF"},
{"TH", "AS"},
{"TL", "AS"},
{"TG", "AF"},
{"TK", "OC"},
{"TO", "OC"},
{"TT", "NA"},
{"TN", "AF"},
{"TR", "AS"},
{"TM", "AS"},
{"TC", "NA"},
{"TV", "OC"},
{"UG", "AF"},
{"UA", "EU"},
{"AE", "AS"},
{"GB", "EU"},
{"US", "NA"},
{"UM", "OC"},
{"UY", "SA"},
{"UZ", "AS"},
{"VU", "OC"},
{"VE", "SA"},
{"VN", "AS"},
{"VG", "NA"},
{"VI", "NA"},
{"WF", "OC"},
{"EH", "AF"},
{"YE", "AS"},
{"ZM", "AF"},
{"ZW", "AF"}
};
        private string GetContinentFromCountry(string CountryCode)
        {
            // Linear scan with ordinal, case-sensitive equality, so "fr" is not found while "FR"
            // returns "EU"; a null code matches no row and returns null.
            for (int i = 0; i < ContryContinent.GetLength(0); i++)
                if (ContryContinent[i, 0] == CountryCode)
                    return ContryContinent[i, 1];
            return null;
        }

    private string ContinentFullNameFromAbb(string abb)
        {
            // A null or unknown abbreviation falls through to null, which ContinentFromAbb turns
            // into NotDetected.
            for (int i = 0; i < ContinentToFullName.GetLength(0); i++)
                if (ContinentToFullName[i, 0] == abb)
                    return ContinentToFullName[i, 1];
            return null;
        }

        /// <summary>
        /// Maps a continent abbreviation to the Continent enum; Continent.NotDetected for one that
        /// is not in ContinentToFullName.
        /// </summary>
        public Continent ContinentFromAbb( string abb)
        {
            string name = ContinentFullNameFromAbb(abb);
            // Enum.Parse throws ArgumentException if a table name has no matching Continent
            // member.
            return name == null ? Continent.NotDetected : (Continent)Enum.Parse(typeof(Continent), name.Replace(" ", ""));
        }
        public string GetContinentAsString()
        {
            // Returns the full name with its spaces, such as "South America", or null when
            // CountryCode is null or not in the table.
            return ContinentFullNameFromAbb(GetContinentFromCountry(CountryCode));
        }
        /// <summary>
        /// The continent of CountryCode.
        /// </summary>
        public Continent GetContinent()
        {
            // Example: CountryCode "FR" gives "EU", then "Europe", then Continent.Europe; before
            // any lookup, CountryCode is null and the result is NotDetected.
            return ContinentFromAbb(GetContinentFromCountry(CountryCode));
        }

        /// <summary>
        /// The continent of the current culture's country.
        /// </summary>
        public Continent GetContinentFromCurrentCulture()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // Neutral cultures such as "en" and the invariant culture (empty name) carry no
            // region, and the RegionInfo constructor would throw ArgumentException for them.
            if (culture.IsNeutralCulture || culture.Name.Length == 0)
                return Continent.NotDetected;
            // For the culture "de-DE", RegionInfo gives "DE", which maps to "EU" and
            // Continent.Europe.
            return ContinentFromAbb(GetContinentFromCountry(new RegionInfo(culture.Name).TwoLetterISORegionName));
        }

    }
}
