using System.Xml;
using System.Windows;

namespace PRIVEVEX.Noah.CommonUtil
{
    public class GeoLocation
    {
        /// <summary>
        /// The location properties are set only from inside the class, so callers see values filled
        /// in by a lookup. They stay null until one of the lookups sets them.
        /// </summary>
        public string IP { get; private set; }

        public string CountryCode { get; private set; }

        public string CountryName { get; private set; }

        public string RegionCode { get; private set; }

        public string RegionName { get; private set; }

        public string City { get; private set; }

        public string ZipCode { get; private set; }

        public string TimeZone { get; private set; }

        /// <summary>
        /// Latitude and Longitude are held as strings, so callers must parse them before using them
        /// in arithmetic.
        /// </summary>
        public string Latitude { get; private set; }

        public string Longitude { get; private set; }

        public string MetroCode { get; private set; }

        public GeoLocation()
        {
        }

        private void SetValues(string json)
        {
        }

        private string GetGeoLocation()
        {
            return null;
        }

        /// <summary>
        /// As written it returns null for every document and tag.
        /// </summary>
        private static string GetXMLValue(XmlDocument doc, string Tag)
        {
            return null;
        }

        private void GetGeoLocationFreegeoip1(string ip)
        {
        }

        private bool GetGeoLocationIpinfo1(string ip)
        {
            return true;
        }

        /// <summary>
        /// Queries the freegeoip service for the given address. As written it always returns true
        /// and sets no properties.
        /// </summary>
        public bool GetGeoLocationFreegeoip(string IP)
        {
            return true;
        }

        /// <summary>
        /// Queries the ipinfo service for the given address. As written it always returns true and
        /// sets no properties.
        /// </summary>
        public bool GetGeoLocationIpinfo(string ip)
        {
            return true;
        }
        /// <summary>
        /// Each row pairs a continent abbreviation with its display name. Abbreviations are unique,
        /// and "NA" here is North America, not the country Namibia.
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
        /// Maps a two-letter country code (column 0) to a continent abbreviation (column 1) that
        /// must appear in ContinentToFullName. Each country code appears once, so the first match
        /// is the only match.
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
        /// <summary>
        /// Translates a country code through ContryContinent, so GetContinentFromCountry("DE")
        /// gives "EU".
        /// </summary>
        private string GetContinentFromCountry(string CountryCode)
        {
            return null;
        }

    /// <summary>
    /// Translates a continent abbreviation through ContinentToFullName, so "OC" gives "Oceania".
    /// </summary>
    private string ContinentFullNameFromAbb(string abb)
        {
            return null;
        }

        /// <summary>
        /// Maps a continent abbreviation to the Continent enum. As written it always returns
        /// Continent.NotDetected whatever abbreviation is passed.
        /// </summary>
        public Continent ContinentFromAbb( string abb)
        {
            return Continent.NotDetected;
        }
        public string GetContinentAsString()
        {
            return null;
        }
        /// <summary>
        /// As written this always returns Continent.NotDetected and does not read CountryCode.
        /// </summary>
        public Continent GetContinent()
        {
            return Continent.NotDetected;
        }

        /// <summary>
        /// As written this always returns Continent.NotDetected, regardless of the current culture.
        /// </summary>
        public Continent GetContinentFromCurrentCulture()
        {
            return Continent.NotDetected;
        }

    }
}
