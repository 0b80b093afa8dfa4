// Stand-in for the audiogram and fitting data converter that the host's installation registers.
// It turns format 100/200 audiogram data (little-endian pairs of 16-bit frequency in Hz and hearing
// level in dB) into a format 500 XML document made from that data, and validates format 500 XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Privevex.Noah.ClientIF;

namespace AudiogramConverter
{
    public class AudiogramConverter : INCDataConvert
    {
        public byte[] Convert(IAction action, short toFormat)
        {
            byte[] data = action.PublicData(0) ?? new byte[0];
            Dictionary<short, short> levels = new Dictionary<short, short>();
            for (int i = 0; i + 4 <= data.Length; i += 4)
            {
                short frequency = BitConverter.ToInt16(data, i);
                if (frequency > 0 && !levels.ContainsKey(frequency))
                    levels[frequency] = BitConverter.ToInt16(data, i + 2);
            }
            XDocument document = new XDocument(new XElement("Audiogram", new XAttribute("format", toFormat),
                levels.OrderBy(l => l.Key).Select(l => new XElement("Point", new XAttribute("frequency", l.Key), new XAttribute("level", l.Value)))));
            using (MemoryStream stream = new MemoryStream())
            {
                document.Save(stream);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Format 500 data is valid when it is well-formed XML.
        /// </summary>
        public int Validate(IAction action)
        {
            byte[] data = action.PublicData(0);
            if (data == null)
                return 0;
            try
            {
                using (XmlReader reader = XmlReader.Create(new MemoryStream(data)))
                    while (reader.Read())
                    {
                    }
                return 1;
            }
            catch (XmlException)
            {
                return 0;
            }
        }
    }
}
