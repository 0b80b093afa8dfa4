/*
 * Tests converting and validating format 500 data through the sample module and the host. File
 * writes temporary input files that answer the module's file dialogs, and ChooseFormat answers its
 * format dialog. Dialog answers are queued before the click that opens the dialogs, in the order
 * the module will ask them. The tests cover converting the sample audiogram, adding format 500
 * audiograms and fittings from a converted action or from files, host validation against a
 * received XML schema, and the module API's errors when no validator or converter applies.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    public class ConversionTests
    {
        /// <summary>
        /// A minimal format 500 audiogram with one point, which also fits the schema built in
        /// ValidationFilesCheckFormat500DataOnTheHost.
        /// </summary>
        private const string Audiogram500 = "<Audiogram format=\"500\"><Point frequency=\"1000\" level=\"30\" /></Audiogram>";

        private static string File(string name, string text)
        {
            // The GUID prefix makes each call's path unique, so files written several times in one
            // test never overwrite each other; the name argument supplies the extension.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + name);
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        private static void ChooseFormat(SampleModule module, int format)
        {
            // The answer selects the format in the dialog's comboFormat before OK is pressed.
            module.Answer("OK", d => ((ComboBox)d.Controls["comboFormat"]).SelectedItem = format);
        }

        [Fact]
        public void ConvertDataWritesTheConvertedAudiogram()
        {
            using (Host host = new Host())
            using (SampleModule module = PatientActionTests.Connected(host, "btnModuleRegister2Noah4AsFitting", "btnConnec2Noah4"))
            {
                module.Click("btnConvertData");
                string text = module.WaitFor("ConvertedData is in :");
                Assert.DoesNotContain("Exception", text);
                // The module writes the conversion next to the running executable, which here is
                // the test runner's directory.
                string path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ConvertedData.xml");
                XElement audiogram = XDocument.Load(path).Root;
                Assert.Equal("500", (string)audiogram.Attribute("format"));
                // The converted audiogram keeps its seven points in frequency order, each as
                // frequency:level.
                Assert.Equal(new[] { "125:10", "250:15", "500:20", "1000:30", "2000:45", "4000:60", "8000:70" },
                    audiogram.Elements("Point").Select(p => p.Attribute("frequency").Value + ":" + p.Attribute("level").Value));
            }
        }

        [Fact]
        public void Format500AudiogramFromTheConvertedActionOfTheSession()
        {
            using (Host host = new Host())
            using (SampleModule module = PatientActionTests.Connected(host, "btnModuleRegister2Noah4AsMeassurement", "btnConnectAsMeasurement"))
            {
                // The first add, in format 100, is stored as action 14.
                ChooseFormat(module, 100);
                module.Click("btnAddAction");
                module.WaitFor("Added Action with ID=14");
                ChooseFormat(module, 500);
                // Answered Yes, the format 500 add needs no file answer and is stored as action 15
                // in format 500.
                module.Answer("Yes");
                module.Click("btnAddAction");
                module.WaitFor("Added Action with ID=15");
                host.WaitFor("action 15 stored: \"New Test Audiogram Action\" code 1 format 500");
            }
        }

        [Fact]
        public void Format500FromFilesValidatedBeforeTheyAreStored()
        {
            using (Host host = new Host())
            using (SampleModule module = PatientActionTests.Connected(host, "btnModuleRegister2Noah4AsMeassurement", "btnConnectAsMeasurement"))
            {
                ChooseFormat(module, 500);
                module.Answer("No");
                // After the No answer the module asks for a file; this truncated XML fails
                // validation, so the host never stores it.
                module.AnswerFile(File(".xml", "<Audiogram><Point"));
                module.Click("btnAddAction");
                module.WaitFor("Audiogram in format 500 did not validate.");
                Assert.DoesNotContain("stored", host.Output);

                module.Answer("Yes");
                string good = File(".xml", Audiogram500);
                // Adding several actions asks for one file per action, so three file answers give
                // actions 14, 15 and 16.
                for (int i = 0; i < 3; i++)
                    module.AnswerFile(good);
                module.Click("btnAddActions");
                module.WaitFor("Actions created 3, ActionsIDs 14, 15, 16");
                host.WaitFor("action 16 stored: \"New Test Audiogram Action\" code 1 format 500");
            }
        }

        [Fact]
        public void Format500FittingReferencesItsSelections()
        {
            using (Host host = new Host())
            using (SampleModule module = PatientActionTests.Connected(host, "btnModuleRegister2Noah4AsFitting", "btnConnec2Noah4"))
            {
                string fitting = File(".xml", "<Fitting><Gain>20</Gain></Fitting>");
                module.Answer("Yes");
                // Four files are queued for the fit action; the fitting it stores is action 17 and
                // refers to action 15.
                for (int i = 0; i < 4; i++)
                    module.AnswerFile(fitting);
                module.Click("btnAddFitAction");
                module.WaitFor("with ID 17 referring to ID 15");
                host.WaitFor("action 17 stored: \"Fitting Left\" code 131 format 500");

                // A left fitting that does not validate is not added.
                module.Answer("Yes");
                for (int i = 0; i < 3; i++)
                    module.AnswerFile(fitting);
                module.AnswerFile(File(".xml", "<Fitting><Gain"));
                module.Click("btnAddFitAction");
                module.WaitFor("Fitting in format 500 did not validate.");
                // The validation failure is reported as such and not as an exception while
                // creating the actions.
                Assert.DoesNotContain("Exception creating", module.Messages.Text);
            }
        }

        [Fact]
        public void ValidationFilesCheckFormat500DataOnTheHost()
        {
            // The zip holds an XML schema requiring each Point to have integer frequency and level
            // attributes.
            string zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            using (StreamWriter xsd = new StreamWriter(archive.CreateEntry("audiogram.xsd").Open()))
                xsd.Write("<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"Audiogram\"><xs:complexType><xs:sequence>"
                    + "<xs:element name=\"Point\" maxOccurs=\"unbounded\"><xs:complexType><xs:attribute name=\"frequency\" type=\"xs:int\" use=\"required\" />"
                    + "<xs:attribute name=\"level\" type=\"xs:int\" use=\"required\" /></xs:complexType></xs:element></xs:sequence>"
                    + "<xs:attribute name=\"format\" type=\"xs:int\" /></xs:complexType></xs:element></xs:schema>");
            using (Host host = new Host())
            using (SampleModule module = PatientActionTests.Connected(host, "btnModuleRegister2Noah4AsMeassurement", "btnConnectAsMeasurement"))
            {
                module.AnswerFile(zip);
                module.Click("btnUpdateValidationFiles");
                // The host confirms the schema it received by its entry name.
                host.WaitFor("validation files received: audiogram.xsd");

                ChooseFormat(module, 500);
                module.Answer("No");
                // "high" is not an xs:int, so the host's schema rejects the audiogram and nothing
                // is stored.
                module.AnswerFile(File(".xml", "<Audiogram><Point frequency=\"high\" level=\"1\" /></Audiogram>"));
                module.Click("btnAddAction");
                module.WaitFor("does not validate");
                Assert.DoesNotContain("stored", host.Output);

                ChooseFormat(module, 500);
                module.Answer("No");
                module.AnswerFile(File(".xml", Audiogram500));
                module.Click("btnAddAction");
                // The same path with a valid audiogram succeeds and is stored as action 14.
                module.WaitFor("Added Action with ID=14");
            }
        }

        [Fact]
        public void NoConverterForTheFormatIsAFailure()
        {
            using (Host host = new Host())
            {
                Privevex.Noah.Modules.ModuleAPI api = ActionEditTests.Connect(host, 11236);
                Privevex.Noah.Modules.Action journal = new Privevex.Noah.Modules.Action { DataType = new Privevex.Noah.Modules.DataType { Code = 256, Format = 500 } };
                journal.SetPublicData(System.Text.Encoding.ASCII.GetBytes(Audiogram500));
                // Validating code 256 data in format 500 throws a FormatException.
                Assert.Throws<FormatException>(() => journal.ValidateData());
                Privevex.Noah.Modules.Action stored = api.CurrentPatient.Sessions.Single().Actions.First(a => a.Id == 12);
                // Action 12 of the sample data has no converter to format 500, so ConvertData
                // throws NotSupportedException.
                Assert.Throws<NotSupportedException>(() => stored.ConvertData(500));
                api.Disconnect();
            }
        }
    }
}
