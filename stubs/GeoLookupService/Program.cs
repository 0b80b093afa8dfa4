// Stand-in for the two address lookup services that GeoLocation asks (freegeoip, answering XML at
// <base>xml/<ip>, and ipinfo, answering JSON at <base><ip>/json). It listens on this machine and
// answers from the table of address ranges in ranges.csv beside it.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml.Linq;

namespace GeoLookupService
{
    internal static class Program
    {
        private static string[][] _ranges;

        private static uint Number(string ip)
        {
            return IPAddress.Parse(ip).GetAddressBytes().Aggregate(0u, (n, b) => n * 256 + b);
        }

        private static string[] Find(string ip)
        {
            IPAddress address;
            if (!IPAddress.TryParse(ip, out address) || address.GetAddressBytes().Length != 4)
                return null;
            uint n = Number(ip);
            return _ranges.FirstOrDefault(r => Number(r[0]) <= n && n <= Number(r[1]));
        }

        private static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8787/";
            _ranges = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ranges.csv"))
                .Where(l => l.Length > 0 && !l.StartsWith("#")).Select(l => l.Split(',')).ToArray();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("lookup services on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string[] parts = context.Request.Url.AbsolutePath.Trim('/').Split('/');
                string answer = null;
                string[] row;
                // In this stub any IPv4 address with no row in ranges.csv is answered as a bogon,
                // and any IPv6 address too, because Find parses only four-byte addresses. The real
                // ipinfo service marks only reserved or private addresses that way and gives
                // location fields for public ones.
                if (parts.Length == 2 && parts[0] == "xml" && (row = Find(parts[1])) != null)
                    answer = new XElement("Response", new XElement("IP", parts[1]), new XElement("CountryCode", row[2]), new XElement("CountryName", row[3]),
                        new XElement("RegionCode", row[4]), new XElement("RegionName", row[5]), new XElement("City", row[6]), new XElement("ZipCode", row[7]),
                        new XElement("TimeZone", row[8]), new XElement("Latitude", row[9]), new XElement("Longitude", row[10]), new XElement("MetroCode", row[11])).ToString();
                else if (parts.Length == 2 && parts[1] == "json")
                    answer = (row = Find(parts[0])) == null
                        ? new JavaScriptSerializer().Serialize(new { ip = parts[0], bogon = true })
                        : new JavaScriptSerializer().Serialize(new { ip = parts[0], city = row[6], region = row[5], country = row[2], loc = row[9] + "," + row[10], postal = row[7], timezone = row[8] });
                Console.WriteLine("{0} -> {1}", context.Request.Url.AbsolutePath, answer == null ? "404" : "200");
                context.Response.StatusCode = answer == null ? 404 : 200;
                byte[] body = Encoding.UTF8.GetBytes(answer ?? "not found");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
