/*
 * Builds the host state in memory from one XML file when it is loaded: module categories,
 * converters, and patients with their sessions, actions and unbound actions, reading session
 * actions' public data from files in that file's folder. NextId is then set one above the highest
 * session, action or unbound action id, or to 1 when there are none. Each unbound action's NextId
 * delegate reads and increments that shared counter only when it is called, so its first call
 * returns that value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Privevex.Noah.ClientIF;

namespace NoahClientServer
{
    /// <summary>
    /// The host's state, read from its data file: patients with sessions and actions (public data
    /// from files beside it), module categories, action converters and settings.
    /// </summary>
    public class HostData
    {
        public readonly List<HostPatient> Patients = new List<HostPatient>();
        public readonly List<HostModule> Modules = new List<HostModule>();
        public readonly List<HostModuleCategory> Categories = new List<HostModuleCategory>();
        public readonly List<HostActionConverter> Converters = new List<HostActionConverter>();
        public HostPatient Current;
        public bool ModulesCanSetPatient;
        public DatabaseBlobs Blobs;
        public int NextId;

        public static HostData Load(string path)
        {
            XElement root = XDocument.Load(path).Root;
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            HostData data = new HostData
            {
                ModulesCanSetPatient = (bool)root.Attribute("modulesCanSetPatient"),
                Blobs = new DatabaseBlobs
                {
                    MaxBigBlobSize = (int)root.Attribute("maxBigBlobSize"),
                    MaxSmallBlobSize = (int)root.Attribute("maxSmallBlobSize"),
                    MaxSetupBlobSize = (int)root.Attribute("maxSetupBlobSize")
                }
            };
            foreach (XElement c in root.Elements("moduleCategory"))
                data.Categories.Add(new HostModuleCategory { CategoryCode = (int)c.Attribute("code"), CategoryName = (string)c.Attribute("name"), Count = (int)c.Attribute("cardinality") });
            foreach (XElement c in root.Elements("actionConverter"))
                data.Converters.Add(new HostActionConverter
                {
                    Type = (NoahVersionType)Enum.Parse(typeof(NoahVersionType), (string)c.Attribute("versionType")),
                    Path = Path.Combine(dir, (string)c.Attribute("path")),
                    Code = (short)(int)c.Attribute("dataType"),
                    From = (short)(int)c.Attribute("from"),
                    To = (short)(int)c.Attribute("to"),
                    ValidateData = (bool)c.Attribute("validate")
                });
            foreach (XElement p in root.Elements("patient"))
            {
                HostPatient patient = new HostPatient
                {
                    Id = (int)p.Attribute("id"),
                    Number = (string)p.Attribute("number"),
                    First = (string)p.Attribute("firstName"),
                    Last = (string)p.Attribute("lastName"),
                    Birth = DateTime.Parse((string)p.Attribute("birthDate"), CultureInfo.InvariantCulture)
                };
                foreach (XElement s in p.Elements("session"))
                {
                    HostSession session = new HostSession { Id = (int)s.Attribute("id"), Created = DateTime.Parse((string)s.Attribute("createDate"), CultureInfo.InvariantCulture) };
                    foreach (XElement a in s.Elements("action"))
                    {
                        string file = (string)a.Attribute("publicData");
                        session.Actions.Add(new HostAction
                        {
                            Id = (int)a.Attribute("id"),
                            SessionId = session.Id,
                            ModuleId = (int)a.Attribute("module"),
                            Created = session.Created,
                            Modified = session.Created,
                            Text = (string)a.Attribute("description"),
                            TypeCode = (short)(int)a.Attribute("dataType"),
                            Fmt = (short)(int)a.Attribute("format"),
                            Ext = (short)(int)a.Attribute("ext"),
                            Public = file == null ? null : File.ReadAllBytes(Path.Combine(dir, file))
                        });
                    }
                    patient.Sessions.Add(session);
                }
                foreach (XElement a in p.Elements("unboundAction"))
                    patient.Unbound.Add(new HostAction
                    {
                        Id = (int)a.Attribute("id"),
                        ModuleId = (int)a.Attribute("module"),
                        Created = DateTime.Now,
                        Modified = DateTime.Now,
                        Text = (string)a.Attribute("description"),
                        TypeCode = (short)(int)a.Attribute("dataType"),
                        Fmt = (short)(int)a.Attribute("format"),
                        Refs = ((string)a.Attribute("references") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray(),
                        NextId = () => data.NextId++
                    });
                data.Patients.Add(patient);
                if ((bool?)p.Attribute("current") == true)
                    data.Current = patient;
            }
            data.NextId = data.Patients.SelectMany(p => p.Sessions).SelectMany(s => new[] { s.Id }.Concat(s.Actions.Select(a => a.Id)))
                .Concat(data.Patients.SelectMany(p => p.Unbound).Select(a => a.Id)).DefaultIfEmpty(0).Max() + 1;
            return data;
        }
    }
}
