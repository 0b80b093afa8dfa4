/*
 * Windows Forms tutorial form that drives the Noah module API one button at a time and logs every
 * step and result to the multiline message box. A single lazily created ModuleAPI instance, the
 * ConnectedToNoah flag (which switches button states) and the manufacturer module number chosen at
 * connect time are shared by all handlers; that number decides whether action-building handlers
 * create audiogram or fitting actions. The usual order is register (optional, no connection
 * needed), connect as fitting, measurement or other, set a patient, then work with the current
 * session's actions. A connection ends through the Disconnect button, a CloseRequested
 * notification, Disconnect and launch, or form closing, and the form also answers the API's
 * disconnect and patient-switch callbacks with dialogs. When launched to print, it connects,
 * prompts and closes at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using System.IO;

// Add the Noah 4 module assembly to the project references   
using Privevex.Noah.Modules;

namespace Noah4SampleModule
{

    /// <summary>
    ///  A simple sample tha uses the Noah 4 module API.
    ///  Use messages printed in the message box as tutorial.
    /// </summary>
    public partial class Noah4SampleMainForm : Form,ICallbackHandler
    {
        #region Private Members

        
        /// <summary>
        /// Manufacturer ID shared by all three identities of this executable; it forms the high
        /// part of every Noah module ID below and is sent in registration, alias and unregister
        /// calls.
        /// </summary>
        const int ManufactureID = 99;
        /// <summary>
        /// The three manufacturer module numbers are three identities of the same executable;
        /// CurrentManufactureModuleID holds the one used by the last successful Connect, and
        /// action-building handlers compare against the audiogram and fitting values.
        /// </summary>
        const int ManufactureModuleIDaud = 11235;
        const int ManufactureModuleIDfit = 11236;
        const int ManufactureModuleIDother = 11237;


        // Noah 4 module identification  (computed from manufacture Id and manufacture module ID
        public const int AudiogramModuleID = ManufactureID * 65536 + ManufactureModuleIDaud;
        /// <summary>
        /// Worked numbers: 99 * 65536 = 6,488,064, so AudiogramModuleID = 6,499,299,
        /// FittingModuleID = 6,499,300 and OtherModuleID = 6,499,301; since each module number is
        /// below 65536, the manufacturer lands in the upper 16 bits and the module in the lower 16.
        /// btnDisconnectAndLaunch rebuilds an ID with the same formula.
        /// </summary>
        public const int FittingModuleID = ManufactureID * 65536 + ManufactureModuleIDfit;
        public const int OtherModuleID = ManufactureID * 65536 + ManufactureModuleIDother;

        /// <summary>
        /// Backing field for the moduleAPI property; DisconnectFromNoah clears it so the next
        /// property read builds a fresh instance.
        /// </summary>
        private ModuleAPI _moduleAPI;
        /// <summary>
        /// Written only through the ConnectedToNoah setter, so the button states never drift from
        /// this flag.
        /// </summary>
        private bool _bConnectedToNoah;
        /// <summary>
        /// Zero until a Connect succeeds; it is not reset on disconnect, so Unregister still
        /// targets the identity last connected.
        /// </summary>
        private int CurrentManufactureModuleID;
        /// <summary>
        /// Set once in the constructor from the launch info's Print flag; when true, the Shown
        /// handler runs the whole print sequence and closes the form.
        /// </summary>
        private bool Printing;
       

        #endregion

        /// <summary>
        /// Lazily creates the API object on first read, so the getter never returns null; the
        /// constructor's GetLaunchInfo call is what normally creates the first instance, and any
        /// read after a disconnect creates a new one.
        /// </summary>
        private ModuleAPI moduleAPI
        {
            get {
                if(_moduleAPI == null)
                    _moduleAPI = new ModuleAPI();
                return _moduleAPI;
            }
            // Only DisconnectFromNoah assigns here, always with null, to drop the used instance.
            set { _moduleAPI = value; }
        }


        /// <summary>
        /// The setter re-applies every button state on each assignment, even when the value is
        /// unchanged, so assigning it is the way to refresh the UI.
        /// </summary>
        private bool ConnectedToNoah
        {
            get { return _bConnectedToNoah; }
            set { _bConnectedToNoah = value; SetButtonsState(_bConnectedToNoah);  }
        }

        /// <summary>
        /// Read only inside Connect; the check box edits it and is disabled while connected, so a
        /// change takes effect on the next connection.
        /// </summary>
        private bool SwitchPatientDisconnect = false;

        /// <summary>
        /// InitializeComponent must come first because the ConnectedToNoah setter touches the
        /// buttons; assigning false then disables every connected-only button, including those the
        /// designer left enabled. Print detection happens here, but the print work waits for Shown
        /// so the window exists before message boxes and Close run.
        /// </summary>
        public Noah4SampleMainForm()
        {
            InitializeComponent();
            ConnectedToNoah = false;
            Shown += Noah4SampleMainForm_Shown;

            // Reading Printing creates the ModuleAPI instance through the lazy getter before
            // anything else uses it.
            Printing = ModuleStartedToPrint();
            
            // ModuleId is nullable; it is only logged when the launch carried a module identity,
            // converted to a readable name by ModuleIDTostring.
            LaunchInfo info = moduleAPI.GetLaunchInfo();
            if (info.ModuleId != null)
            {
                WriteMessage("Module requested to connect as " + ModuleIDTostring(info.ModuleId.Value));
            }
            // Puts the check box in step with the field's default of false.
            SwitchPatientDisconnectcheckBox.Checked = SwitchPatientDisconnect;
        }

        /// <summary>
        /// Disconnected: connect, register and unregister buttons plus the switch-patient check box
        /// are on, everything needing a live connection is off; connected: the reverse.
        /// CanEnableDisablePatientData may afterwards narrow five of the connected buttons.
        /// </summary>
        private void SetButtonsState(bool connected)
        {
            // When called off the UI thread, for example from a CloseRequested notification via
            // DisconnectFromNoah, the call is re-posted with BeginInvoke and the recursive call
            // runs on the UI thread with the same value.
            if (btnConnec2Noah4.InvokeRequired)
            {
                btnConnec2Noah4.BeginInvoke((MethodInvoker)(() => SetButtonsState(connected)));
                return;
            }

            btnConnec2Noah4.Enabled = !connected;
            btnModuleRegister2Noah4AsFitting.Enabled = !connected;
            btnModuleRegister2Noah4AsMeassurement.Enabled = !connected;
            btnUnregisterFromNoah4.Enabled = !connected;
            btnConnectAsMeasurement.Enabled = !connected;
            btnGetNoahProperties.Enabled = connected;
            btnAddAction.Enabled = connected;
            btnIterateThroughClientObjects.Enabled = connected;
            btnConvertData.Enabled = connected;
            btnSetPatientViaPatientManager.Enabled = connected;
            btnPutIdentification.Enabled = connected;
            btnGetIDFromIdent.Enabled = connected;
            btnDeleteIdentification.Enabled = connected;
            btnSetPatientFromIdent.Enabled = connected;
            btnDisconnect.Enabled = connected;
            btnAddActions.Enabled = connected;
            btnAddFitAction.Enabled = connected;
            btnSessionFilter.Enabled = connected;
            btnJournalAction.Enabled = connected;
            bntSetPatientData.Enabled = connected;
            btnGetPatientData.Enabled = connected;
            btnGetPatientSetupForCompanyModules.Enabled = connected;
            btnGetPatientsSetup.Enabled = connected;
            btnDisconnectAndLaunch.Enabled = connected;
            btnViewjourAct.Enabled = connected;
            // Starting another module and checking Noah also need the connection, since both use
            // the connected API instance.
            btnStartModule.Enabled = connected;
            btnCheckNoah.Enabled = connected;
            btnUpdateValidationFiles.Enabled = connected;
            // The check box value is consumed by Connect, so it can only be edited while no
            // connection exists.
            SwitchPatientDisconnectcheckBox.Enabled = !connected;

        }



        /// <summary>
        /// Does work only when the process was launched to print; in normal launches the form just
        /// stays open.
        /// </summary>
        private void Noah4SampleMainForm_Shown(object sender, EventArgs e)
        {
            if (Printing) // Module has been started to print
            {
                // Connects as the fitting identity with the three-argument overload regardless of
                // launch module, then sets ConnectedToNoah so the disconnect in FormClosing will
                // run.
                moduleAPI.Connect(FittingModuleID, this, true);
                ConnectedToNoah = true;
                LaunchInfo launchInfo = moduleAPI.GetLaunchInfo();
                // Print takes precedence: with Print set the single action's Id is shown;
                // otherwise a non-null action group is shown; with neither, no message appears but
                // the form still closes.
                if (launchInfo.Print)
                    MessageBox.Show("You need to print action (connecting to Noah as fitting)" + launchInfo.Action.Id + " now!");
                else if (launchInfo.ActionGroup != null)
                    MessageBox.Show("You need to print action group (connecting to Noah as fitting)" + launchInfo.ActionGroup + " now!");

                // Close raises FormClosing, whose handler disconnects, so a print launch always
                // ends by disconnecting before the process exits.
                this.Close();
            }
        }

        /// <summary>
        /// Called from the constructor, before Shown, to decide whether the form runs in print
        /// mode.
        /// </summary>
        private bool ModuleStartedToPrint()
        {
            LaunchInfo launchInfo = moduleAPI.GetLaunchInfo();
            return launchInfo.Print;
        }



        /// <summary>
        /// Register module to Noah 4 as Fitting Module
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnModuleRegister2Noah4_Click(object sender, EventArgs e)
        {
            // Registration works without a connection: each register handler builds a
            // RegistrationData and hands it to Registration.RegisterModule, and both objects are
            // disposed by the nested using blocks.
            WriteMessage("Register module to Noah 4 as Fitting Module");

            // Fitting identity: category 0 and module number 11236, the same pair FittingModuleID
            // is built from, so a later connect as fitting matches this registration; the
            // executable path serves as exe, button DLL and print handler.
            using (RegistrationData moduledata = new RegistrationData()
            {
                ModuleName = "Noah 4 Sample Module as Fitting",
                ModuleCategory = 0,
                ExePath = Application.ExecutablePath,
                ManufacturerId = ManufactureID,
                ManufacturerModuleId = ManufactureModuleIDfit,
                ButtonDLLPath = Application.ExecutablePath,
                HelpPath = "",
                PrintHandler = Application.ExecutablePath,
      
                Show = true,

                ActionMake = new List<Privevex.Noah.Modules.Registration.DataType>
                {
                    new Privevex.Noah.Modules.Registration.DataType()
                    {
                        // Both the make and show lists carry codes 131 and 132 in standard format
                        // 100.
                        DataTypeCode = 131,         // Fitting
                        DataFmtStd = 100
                    },
                    new Privevex.Noah.Modules.Registration.DataType()
                    {
                        DataTypeCode = 132,         // Fitting ref
                        DataFmtStd = 100
                    }
                },
                ActionShow = new List<Privevex.Noah.Modules.Registration.DataType>()
                {
                    new Privevex.Noah.Modules.Registration.DataType()
                    {
                        DataTypeCode = 131,         // Fitting
                        DataFmtStd = 100
                    },
                    new Privevex.Noah.Modules.Registration.DataType()
                    {
                        DataTypeCode = 132,         // Fitting ref
                        DataFmtStd = 100
                    }
                },
                Protocols = null,
                ModuleAlias = new List<Privevex.Noah.Modules.Registration.ModuleAlias>()
                {
                    new Privevex.Noah.Modules.Registration.ModuleAlias()
                    {
                        // Alias entry pairs the same manufacturer with module 8; the measurement
                        // and other registrations use alias module 2.
                        ManufacturerId = ManufactureID,
                        ModuleId = 8
                    }
                },

                IMCServer = "",
                UninstallCmd = ""
            })
            using (Registration registration = new Registration())
            {
                // This handler has no try/catch, so an exception from registration is not written
                // to the message box.
                registration.RegisterModule(moduledata);
            }

        }



        /// <summary>
        /// Register module to Noah 4 as Measurement Module
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRegisterAsMeas_Click(object sender, EventArgs e)
        {
            // Measurement identity: category 1 and module number 11235, the pair behind
            // AudiogramModuleID.
            WriteMessage("Register module to Noah 4 as Measurement Module");
            using (RegistrationData moduledata = new RegistrationData()
            {
                ModuleName = "Noah 4 Sample Module as Measurement",
                ModuleCategory = 1,
                ExePath = Application.ExecutablePath,
                ManufacturerId = ManufactureID,
                ManufacturerModuleId = ManufactureModuleIDaud,
                ButtonDLLPath = Application.ExecutablePath,
                HelpPath = "",
                PrintHandler = Application.ExecutablePath,

                Show = true,

                ActionMake = new List<Privevex.Noah.Modules.Registration.DataType>
                {
                    new Privevex.Noah.Modules.Registration.DataType()   // Audiogram
                    {
                        // This identity can make code 1 only in format 100.
                        DataTypeCode = 1,
                        DataFmtStd = 100
                    }
                },
                ActionShow = new List<Privevex.Noah.Modules.Registration.DataType>()
                { 
                    new Privevex.Noah.Modules.Registration.DataType()   // Audiogram
                    {
                        // Showing accepts code 1 in formats 100 and 200, one more than making
                        // allows.
                        DataTypeCode = 1,
                        DataFmtStd = 100
                    },
                    new Privevex.Noah.Modules.Registration.DataType()   // Audiogram
                    {
                        DataTypeCode = 1,
                        DataFmtStd = 200
                    }
                },
                Protocols = null,
                ModuleAlias = new List<Privevex.Noah.Modules.Registration.ModuleAlias>()
                {
                    new Privevex.Noah.Modules.Registration.ModuleAlias()
                    {
                        // Alias module 2, shared with the Other registration.
                        ManufacturerId = ManufactureID,
                        ModuleId = 2
                    }
                },

                IMCServer = "",
                UninstallCmd = ""
            })
            using (Registration registration = new Registration())
            {
                registration.RegisterModule(moduledata);
            }

        }

        /// <summary>
        /// Register module to Noah 4 as Other Module
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRegisterAsOther_Click(object sender, EventArgs e)
        {
            // Other identity: category 2 and module number 11237 (OtherModuleID); its data types
            // and alias equal the measurement registration, only name, category and module number
            // differ.
            WriteMessage("Register module to Noah 4 as Other Module");
            using (RegistrationData moduledata = new RegistrationData()
            {
                ModuleName = "Noah 4 Sample Module as Other",
                ModuleCategory = 2,
                ExePath = Application.ExecutablePath,
                ManufacturerId = ManufactureID,
                ManufacturerModuleId = ManufactureModuleIDother,
                ButtonDLLPath = Application.ExecutablePath,
                HelpPath = "",
                PrintHandler = Application.ExecutablePath,

                Show = true,

                ActionMake = new List<Privevex.Noah.Modules.Registration.DataType>
                {
                    new Privevex.Noah.Modules.Registration.DataType()   // Audiogram
                    {
                        DataTypeCode = 1,
                        DataFmtStd = 100
                    }
                },
                ActionShow = new List<Privevex.Noah.Modules.Registration.DataType>()
                { 
                    new Privevex.Noah.Modules.Registration.DataType()   // Audiogram
                    {
                        DataTypeCode = 1,
                        DataFmtStd = 100
                    },
                    new Privevex.Noah.Modules.Registration.DataType()   // Audiogram
                    {
                        DataTypeCode = 1,
                        DataFmtStd = 200
                    }
                },
                Protocols = null,
                ModuleAlias = new List<Privevex.Noah.Modules.Registration.ModuleAlias>()
                {
                    new Privevex.Noah.Modules.Registration.ModuleAlias()
                    {
                        ManufacturerId = ManufactureID,
                        ModuleId = 2
                    }
                },
                IMCServer = "",
                UninstallCmd = ""
            })
            using (Registration registration = new Registration())
            {
                registration.RegisterModule(moduledata);
            }
        }


        /// <summary>
        /// Unregisters the identity stored by the last successful Connect; before any connect that
        /// number is 0. The button is only enabled while disconnected.
        /// </summary>
        private void btnUnregisterFromNoah4_Click(object sender, EventArgs e)
        {
            WriteMessage("Unregister the module from Noah 4");
            try
            {
                using (Registration registration = new Registration())
                {
                    // Manufacturer 99 plus the stored module number, e.g. 99 and 11236 after a
                    // fitting connection.
                    registration.UnRegisterModule(ManufactureID, CurrentManufactureModuleID);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged in full rather than thrown to the UI.
                WriteMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Connect to Noah as the given module and subscribe to the events
        /// </summary>
        /// <param name="ModuleID">Noah module ID to use</param>
        /// <param name="ManufactureModuleID">Manufacture module ID to save as prefered</param>
        /// <param name="OutText">Text to print before connecting</param>
        /// <param name="FormText">Text to set on subform</param>
        private void Connect(int ModuleID, int ManufactureModuleID, string OutText, string FormText)
        {
            // Shared by the three Connect buttons; ModuleID is the combined Noah ID and
            // ManufactureModuleID the low part remembered for later handlers.
            WriteMessage(OutText);
            try
            {
                // Passes this form as the callback handler, false, and the negation of
                // SwitchPatientDisconnect; the two log messages below state the patient-switch
                // behaviour each setting gives.
                ConnectRes result = moduleAPI.Connect(ModuleID, this, false, !SwitchPatientDisconnect);
                // Any result but ERROR_OK returns early, so the flag stays false, no event handler
                // is attached and CurrentManufactureModuleID keeps its old value.
                if (result != ConnectRes.ERROR_OK)
                {
                    WriteMessage("Failed to connect to Noah, Error {0}", result);
                    return;
                }
                // Must precede CanEnableDisablePatientData: this setter enables all connected
                // buttons, and the later call then narrows the five patient-identification
                // buttons.
                ConnectedToNoah = true;
                LaunchInfo launchInfo = moduleAPI.GetLaunchInfo();
                object action = launchInfo.Action;
                object client = launchInfo.IMCClient; 
                // From here on, Add Action, Add Actions and CreateActions pick audiogram code 1
                // only when this equals 11235.
                CurrentManufactureModuleID = ManufactureModuleID;
                // Subscribed only after a successful connect, so a failed attempt leaves no
                // handler behind.
                moduleAPI.EventPublisher.Notify += new EventHandler(EventPublisher_Notify);
                this.Text = FormText;
                // Queries Noah's properties now that a connection exists.
                CanEnableDisablePatientData();
                if (SwitchPatientDisconnect)
                    WriteMessage("Module will disconnect if patient switch is accepted");
                else 
                    WriteMessage("Module will NOT disconnect if patient switch is accepted, but simply load patient data");
             
            }
            catch (Exception ex)
            {
                // An exception after the flag was set leaves the form in connected state with
                // whatever steps completed.
                WriteMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Fitting: combined ID 6,499,300 with module number 11236.
        /// </summary>
        private void btnConnec2Noah4_Click(object sender, EventArgs e)
        {
            Connect(Noah4SampleMainForm.FittingModuleID, ManufactureModuleIDfit, "Connect Module to Noah 4 as fitting and subscribe to the events", "Noah 4 Sample Module as Fitting");
        }

        /// <summary>
        /// Measurement: combined ID 6,499,299 with module number 11235, which makes the action
        /// handlers build audiograms.
        /// </summary>
        private void btnConnectAsMeasurement_Click(object sender, EventArgs e)
        {
            Connect(Noah4SampleMainForm.AudiogramModuleID, ManufactureModuleIDaud, "Connect Module to Noah 4 as Measurement and subscribe to the events", "Noah 4 Sample Module as Measurement");
        }

        /// <summary>
        /// Other: combined ID 6,499,301 with module number 11237; action handlers treat it like
        /// fitting since they only test for the audiogram number.
        /// </summary>
        private void btnConnectAsOther_Click(object sender, EventArgs e)
        {
            Connect(Noah4SampleMainForm.OtherModuleID, ManufactureModuleIDother, "Connect Module to Noah 4 as Other and subscribe to the events", "Noah 4 Sample Module as Other");
        }

        /// <summary>
        /// Determines is a PatientSetup can be changed by the module via /WriteAction.
        /// Every cliend module connected to Noah can in general modify patient setup if 
        /// an audiogram or similar action belonging to the client module is added using 
        /// the WriteAction function. However, Noah-femme can enpower other modules than 
        /// those that are written to connect to Noah. Datatypes that can be written to
        /// must be enabled in noahunit.ini. Example:
        /// AllowFormatIDForWritePatient=0107|0201
        /// Format is DataType;Format
        /// The word 'NONE' will disable all datatypes for module acces. 
        /// </summary>
        private void CanEnableDisablePatientData()
        {
            // Uses the static GetNoahProperties, not the connected instance.
            NoahProperties noahProperties = ModuleAPI.GetNoahProperties();
            // Buttons are enabled only when ModulesCanSetPatient compares equal to true; any other
            // value disables them.
            bool value = noahProperties.ModulesCanSetPatient == true ? true : false;
            btnSetPatientViaPatientManager.Enabled = value;
            btnPutIdentification.Enabled = value;
            btnGetIDFromIdent.Enabled = value;
            btnSetPatientFromIdent.Enabled = value;
            btnDeleteIdentification.Enabled = value;
            // Logs the decision so the tutorial shows why those buttons are greyed out.
            WriteMessage("ModulesCanSetPatient:" + value.ToString());
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            WriteMessage("Disconnect from Noah");
            // A no-op when already disconnected, so the follow-up message prints either way.
            DisconnectFromNoah();
            WriteMessage("Disconnected from Noah - You can now only connect or unregister.");
        }

        /// <summary>
        /// Called from the Disconnect button, CloseRequested, Disconnect and launch, and
        /// FormClosing; the flag guard makes every call after the first one harmless.
        /// </summary>
        private void DisconnectFromNoah()
        {
            try
            {
                if (ConnectedToNoah)
                {
                    // If Disconnect throws, the next two lines are skipped, leaving the flag true
                    // and the old instance in place.
                    moduleAPI.Disconnect();
                    // Re-enables the connect and register buttons through the setter.
                    ConnectedToNoah = false;
                    // Drops the instance; the next moduleAPI read creates a new ModuleAPI through
                    // the lazy getter.
                    moduleAPI = null;

                }
            }
            catch (Exception ex)
            {
                // Errors go to Trace instead of the message box because this also runs while the
                // form is closing.
                Trace.WriteLine(ex);
            }

        }

        /// <summary>
        /// Ensures a connection is closed whenever the form closes, including the print-mode close
        /// from Shown.
        /// </summary>
        private void Noah4SampleMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DisconnectFromNoah();
        }


        /// <summary>
        /// Shows a modal box on the UI thread and returns the user's choice; OK is the default only
        /// if nothing assigns res.
        /// </summary>
        private DialogResult InvokeRequiredMsgBox(string Text, string Caption, MessageBoxButtons Buttons)
        {
            DialogResult res = DialogResult.OK;

            // Invoke, unlike the BeginInvoke used elsewhere, blocks the caller until the box is
            // dismissed, which is needed to hand back the result.
            if(this.InvokeRequired)
                this.Invoke(new System.Action(() => { res = MessageBox.Show(this,Text, Caption, Buttons); }));
            else
                res = MessageBox.Show(this, Text, Caption, Buttons);

            return res;            
        }

        /// <summary>
        /// Notification handler attached in Connect; it may run off the UI thread, which is why it
        /// only uses WriteMessage and InvokeRequiredMsgBox for UI work.
        /// </summary>
        private void EventPublisher_Notify(object sender, EventArgs e)
        {
            try
            {
                // Arguments of any other type are ignored silently.
                NotifyEventArgs eventData = e as NotifyEventArgs;
                if (eventData != null)
                {
                    switch (eventData.Notification)
                    {
                        case NotificationType.CloseRequested:
                            WriteMessage(string.Format("Notification from ModuleAPI {0}", eventData.Notification));
                            // Blocks until the user presses OK, so the disconnect happens only
                            // after acknowledgement.
                            InvokeRequiredMsgBox("Received a Disconnect event. Disconnect now!", "Information", MessageBoxButtons.OK);
                            // Clears the flag and the instance; the button refresh is marshalled
                            // to the UI thread by SetButtonsState.
                            DisconnectFromNoah();
                            WriteMessage("Called ModuleAPI.Close()");
                            break;
                        case NotificationType.CurrentPatientChanged:
                            // CurrentPatient is read three times to log id, first and last name of
                            // the new patient.
                            WriteMessage("Current patient changed to ID {0}, FirstName {1}, LastName {2}", moduleAPI.CurrentPatient.Id, moduleAPI.CurrentPatient.FirstName, moduleAPI.CurrentPatient.LastName);
                            break;
                        case NotificationType.SwitchPatientDenied:
                            WriteMessage("Switch patient canceled");
                            break;
                        // Other notification types are deliberately ignored.
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged here so none escape into the event source.
                WriteMessage(ex.ToString());
            }
        }

        // This procedure shows how to iterate through one of the objects and print the content
        private void btnIterateThroughPatientObjects_Click(object sender, EventArgs e)
        {
            // Walks patient, then each session, then each action in that session, printing one
            // line per level with two-space indentation per depth.
            WriteMessage("Iterate through Patient objects");

            try
            {
                // Does nothing if no current patient is set.
                if (this.moduleAPI != null &&
                    this.moduleAPI.CurrentPatient != null)
                {
                    WriteMessage("Patient id: {0}, Patient name: {1}, {2}", moduleAPI.CurrentPatient.Id, moduleAPI.CurrentPatient.LastName, moduleAPI.CurrentPatient.FirstName);
                    WriteMessage("Patient number: {0} Birth date: {1}", moduleAPI.CurrentPatient.Number, moduleAPI.CurrentPatient.BirthDate);
                    // Session dates use the short date format of the current culture.
                    foreach (Session session in moduleAPI.CurrentPatient.Sessions)
                    {
                        WriteMessage("  Session: {0}", session.CreateDate.ToShortDateString());
                        foreach (Privevex.Noah.Modules.Action action in session.Actions)
                        {
                            // Each action line shows description, then data type code, format and
                            // format extension.
                            WriteMessage("    Action: {0}, {1}, {2}, {3}",
                                action.Description, action.DataType.Code, action.DataType.Format, action.DataType.FormatExt);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                WriteMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Adds one action to the current session; its type depends on the identity connected, and
        /// format 500 audiograms need public data that passes validation.
        /// </summary>
        private void btnAddAction_Click(object sender, EventArgs e)
        {
            WriteMessage("Add Action");
            // Stays false on every path that should add nothing: cancelled format dialog, no
            // public data, or failed validation.
            bool CreateAction = false;
            try
            {
                // Without a current session the handler only logs that the patient is not set.
                if (this.moduleAPI != null &&
                                this.moduleAPI.CurrentSession != null)
                {
                    // Noah actions
                    // ============
                    // MakeAction:           
                    // 1        101 Audiogram 
                    // 131      232 Fitting 
                    // 133      103 Impedance
                    // 201      201 Therapy Ear
                    // 257      202 Therapy Drug

                    // ShowAction:        
                    // 1        101 Audiogram 
                    // 200      201 Audiogram HiRes CAL
                    // 500      232 Audiogram HiRes TRX (has to be validated)
                    // 131      232 Fitting 
                    // 132      232 Fitting - reference 
                    // 130      232 Fitting - AddFit L
                    // 129      232 Fitting - AddFit R
                    // 160      232 Tracker init
                    // 161      232 Tracker update
                    // 133      103 Impedance
                    // 201      201 Therapy Ear
                    // 257      202 Therapy Drug
                    // 256      232 Journal

                    Privevex.Noah.Modules.Action action;
                    // Only the measurement identity (11235) builds audiograms; fitting and other
                    // both fall to the code 131 branch.
                    if (CurrentManufactureModuleID == Noah4SampleMainForm.ManufactureModuleIDaud)
                    {
                        WriteMessage("Add an audiogram action to the CurrentSession. If you use format 500 or greather the action will be validated by Noah");
                        // Offers formats 100, 200 and 500; cancelling returns before any action is
                        // built.
                        ChooseDataFormat choose = new ChooseDataFormat(new int[] { 100, 200, 500 });
                        DialogResult result = choose.ShowDialog();
                        if (result != DialogResult.OK)
                            return;
                        // The chosen format becomes the action's Format with code 1 and extension
                        // 0.
                        short action_format = choose.Format;
                        action = new Privevex.Noah.Modules.Action()
                        {
                            DataType = new Privevex.Noah.Modules.DataType()
                            {
                                Code = 1,
                                Format = action_format,
                                FormatExt = 0
                            },
                            Description = "New Test Audiogram Action",
                        };
                        // Example: choosing 200 skips this block and creates the action at once
                        // with no public data; choosing 500 requires a data blob first.
                        if (action_format >= 500)
                        {
                            byte[] PublicData = null;

                            // Yes tries to reuse an existing audiogram in the session by
                            // converting it; No goes straight to choosing an XML file.
                            if(MessageBox.Show(this, String.Format("Use a format 100 or 200 and convert to {0} (yes/no)", action_format), "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Only the first code 1 action in format 100 or 200 is converted,
                                // thanks to the break.
                                foreach (Privevex.Noah.Modules.Action oldAction in moduleAPI.CurrentSession.Actions)
                                {
                                    if (oldAction.DataType.Code == 1 && (oldAction.DataType.Format == 200 || oldAction.DataType.Format == 100))
                                    {
                                        // ConvertData(500) returns a new action; only its public
                                        // data is taken, the converted action itself is not
                                        // stored.
                                        Privevex.Noah.Modules.Action resizedAction = oldAction.ConvertData(500);
                                        PublicData = resizedAction.GetPublicData();
                                        break;
                                    }
                                }
                                // With no convertible audiogram in the session, falls back to the
                                // file dialog.
                                if (PublicData == null)
                                    PublicData = GetPublicBlobtoSave();
                            }
                            else
                            {
                                PublicData = GetPublicBlobtoSave();
                            }
                            // A cancelled file dialog leaves PublicData null, so no action is
                            // added and no message is written.
                            if (PublicData != null)
                            {
                                action.SetPublicData(PublicData);
                                try
                                {
                                    // Only a FormatException counts as a failed validation; any
                                    // other exception reaches the outer catch.
                                    action.ValidateData();
                                    CreateAction = true;
                                }
                                catch (FormatException)
                                {
                                    WriteMessage("Audiogram in format {0} did not validate.", action_format);
                                }
                            }
                        }
                        else
                            CreateAction = true;
                    }
                    else
                    {
                        // Fitting and other identities add code 131 in format 0 with no public
                        // data and no validation.
                        action = new Privevex.Noah.Modules.Action()
                        {
                            DataType = new Privevex.Noah.Modules.DataType()
                            {
                                Code = 131,
                                Format = 0,
                                FormatExt = 0
                            },
                            Description = "New Test Fitting Action",
                        };
                        CreateAction = true;
                    }

                    if (CreateAction)
                    {
                        // The current time is used as the action group value.
                        action.ActionGroup = DateTime.Now;
                        // Add returns the new action's ID, which is logged.
                        int id = moduleAPI.CurrentSession.Actions.Add(action);
                        WriteMessage(String.Format("Added Action with ID={0}", id));
                    }
                }
                else
                    WriteMessage("Unable to create action, patient not set");
            }
            catch (Exception ex)
            {
                WriteMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Returns the whole content of a user-chosen XML file as bytes, or null when the dialog is
        /// cancelled.
        /// </summary>
        public byte[] GetPublicBlobtoSave()
        {
            byte[] ajg100blob = null;
            // Filter and title are set on every call because GetValidationFile reuses the same
            // dialog with a ZIP filter.
            openFileDialog.Filter = "XML Files (*.xml)|*.xml";
            openFileDialog.Title = "Select a XML File";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.WriteMessage(string.Format("Filename for PublicBlob: {0}", openFileDialog.FileName));

                // Get the stream for the file to open
                using (System.IO.BinaryReader br = new BinaryReader(openFileDialog.OpenFile()))
                {
                    // Reads the full stream length in one call; the using block disposes the
                    // reader and the underlying file stream.
                    ajg100blob = br.ReadBytes((int)br.BaseStream.Length);
                }
            }
            // Callers treat null as nothing chosen.
            return ajg100blob;
        }

        /// <summary>
        /// Converts stored audiograms to format 500 and shows the result in Notepad.
        /// </summary>
        private void btnConvertData_Click(object sender, EventArgs e)
        {
            WriteMessage("Call ConvertData on first Audiogram action with format 100 or 200 to convert it to format 500");
            try
            {
                if (this.moduleAPI != null &&
                                this.moduleAPI.CurrentPatient != null)
                {
                    foreach (Session session in moduleAPI.CurrentPatient.Sessions)
                    {

                        foreach (Privevex.Noah.Modules.Action action in session.Actions)
                        {
                            // Only code 1 actions with formats 100 to 299 inclusive are
                            // candidates.
                            if (action.DataType.Code == 1 && action.DataType.Format >= 100 && action.DataType.Format <= 299)
                            {
                                byte[] data = action.GetPublicData();
                                // Conversion runs only when the public blob is exactly 19472 or
                                // 36128 bytes long; any other size is skipped silently.
                                if (data.Length == 19472 || data.Length == 36128)
                                {
                                    // Each matching action is converted, not only the first, since
                                    // neither loop breaks.
                                    Privevex.Noah.Modules.Action newAction = action.ConvertData(500);
                                    // The output path is ConvertedData.xml next to the executable.
                                    string convertedFilePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "ConvertedData.xml");
                                    // FileMode.Create overwrites, so with several matches the file
                                    // ends holding the last conversion while each match opens its
                                    // own Notepad window.
                                    using (BinaryWriter publicFile = new BinaryWriter(File.Open(convertedFilePath, FileMode.Create)))
                                    {
                                        publicFile.Write(newAction.GetPublicData(), 0, newAction.GetPublicData().Length);
                                    }
                                    this.WriteMessage(string.Format("ConvertedData is in :{0}", convertedFilePath));
                                    // The path is wrapped in quotes so spaces in it survive as one
                                    // argument.
                                    Process.Start("Notepad", "\"" + convertedFilePath + "\"");
                                }
                            }
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                WriteMessage(ex.ToString());
            }

        }

        /// <summary>
        /// Callback from the API asking whether the module may disconnect; the answer is true only
        /// when the dialog closes with OK.
        /// </summary>
        public bool AcceptToDisconnect()
        {
            WriteMessage("AcceptToDisconnect");
            
            // Called as a result of actions taken on client computer
            // Maybe show a dialog box to ask user if it is OK to disconnect
            // Return 'true' if it is OK to disconnect.
            disconnectForm acceptDisconnect = new disconnectForm();
            // Any other dialog result, including closing the window, refuses the disconnect.
            if (acceptDisconnect.ShowDialog() == DialogResult.OK)
                return true;

            return false;

        }

        /// <summary>
        /// Adds No identical test actions to the current session, one Add call each; zero or a
        /// negative count adds nothing. Callers must ensure CurrentSession is not null.
        /// </summary>
        private void CreateActions(int No)
        {
            short Code;
            string Description;
            // Audiogram code 1 for the measurement identity, otherwise fitting code 131; format
            // and extension stay 0 and no action group is set.
            if (CurrentManufactureModuleID == Noah4SampleMainForm.ManufactureModuleIDaud)
            {
                Code = 1;
                Description = "New Test Audiogram Action";
            }
            else
            {
                Code = 131;
                Description = "New Test Fitting Action";
            }
            for (int actioncount = 0; actioncount < No; actioncount++)
            {
                Privevex.Noah.Modules.Action action = new Privevex.Noah.Modules.Action()
                {
                    DataType = new Privevex.Noah.Modules.DataType()
                    {
                        Code =  Code,
                        Format = 0,
                        FormatExt = 0
                    },
                    Description = Description
                };
                // Returned IDs are not kept; Disconnect and launch later reads the last entry of
                // the collection instead.
                moduleAPI.CurrentSession.Actions.Add(action);
            }
        }

        /// <summary>
        /// Callback asking whether the patient may be switched; OK accepts, and before accepting it
        /// can add the requested number of actions.
        /// </summary>
        public bool CanSwitchPatient()
        {
            WriteMessage("CanSwitchPatient");
            // New patient information can be retireved using the CurentPatient object
            switchPatientForm switchDestinationModule = new switchPatientForm();
            if (switchDestinationModule.ShowDialog() == DialogResult.OK)
            {
                // The actions go into whatever session is current while this callback runs, before
                // true is returned.
                if (switchDestinationModule.NumberOfActions > 0)
                    CreateActions(switchDestinationModule.NumberOfActions);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks Noah to set a patient, passing a null identification array; on success the chosen
        /// ID comes back through patientID.
        /// </summary>
        private void btnSetPatient_Click(object sender, EventArgs e)
        {
            WriteMessage("Set Patient");
            try
            {
                int patientID;
                int[] identification = null;
                // The boolean result selects the success or failure message.
                if (moduleAPI.SetPatientByInfo(identification, out patientID))
                    this.WriteMessage("Patient set to patient ID {0}", patientID);
                else
                    this.WriteMessage("Failed to set patient");
            }
            catch (Exception ex)
            {
                WriteMessage("btnSetPatient_Click: " + ex);
            }
        }

        /// <summary>
        /// Attaches an identification string, typed into the dialog's first text box, to the
        /// current patient.
        /// </summary>
        private void btnPutIdentification_Click(object sender, EventArgs e)
        {
            WriteMessage("Put Patient Identification");
            // Needs a current patient; otherwise it only logs and returns.
            if (moduleAPI.CurrentPatient == null)
            {
                this.WriteMessage("Patient is not set as current patient. Set a patient in order to continue.");
            }
            else
            {
                using (PutIdentification putIdenfitication = new PutIdentification())
                {
                    try
                    {
                        if (putIdenfitication.ShowDialog(this) == DialogResult.OK)
                        {
                            string identificationNumber = putIdenfitication.textBox1.Text;
                            // Only the text is passed; the API applies it to the current patient.
                            moduleAPI.PutInfoByPatientID(identificationNumber);
                            this.WriteMessage("Identification: " + identificationNumber + " is inserted for patient");
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteMessage("Put Identification throw exception: " + ex);
                    }
                }
            }

        }

        /// <summary>
        /// Looks up patient IDs matching a typed identification string and logs them.
        /// </summary>
        private void btnGetIDFromIdent_Click(object sender, EventArgs e)
        {
            WriteMessage("Get Patient from Identification");

            using (PutIdentification getIdenfitication = new PutIdentification())
            {
                try
                {
                    getIdenfitication.Text = "Get Id from Identification";
                    if (getIdenfitication.ShowDialog() == DialogResult.OK)
                    {
                        string identificationNumber = getIdenfitication.textBox1.Text;
                        int[] ids;
                        // The IDs arrive through the out array; null means no match.
                        moduleAPI.GetPatientIDsByInfo(identificationNumber, out ids);
                        string idstring = "";
                        if (ids != null)
                        {
                            // Each ID is prefixed with a space, e.g. IDs 4 and 17 give " 4 17"; an
                            // empty array logs an empty list instead of the no-match message.
                            for (int x = 0; x < ids.Length; x++)
                            {
                                idstring += string.Format(" {0}", ids[x]);
                            }
                            this.WriteMessage("Id's selected from identification " + identificationNumber + ": " + idstring);
                        }
                        else
                            this.WriteMessage("No Id's was found from given identification");
                    }
                }
                catch (Exception ex)
                {
                    this.WriteMessage("Get Id from Identification throw exception: " + ex);
                }
            }
        }

        /// <summary>
        /// Combines the lookup with SetPatientByInfo, handing over the matched ID array.
        /// </summary>
        private void SetPatientFromIdent_Click(object sender, EventArgs e)
        {
            WriteMessage("Set Patient from Identification");
            try
            {
                // Reuses the identification dialog with a new title; the using block disposes it
                // after the lookup.
                using (PutIdentification getIdenfitication = new PutIdentification())
                {
                    getIdenfitication.Text = "Get Id from Identification";
                    if (getIdenfitication.ShowDialog() == DialogResult.OK)
                    {
                        string identificationNumber = getIdenfitication.textBox1.Text;
                        int[] ids;
                        moduleAPI.GetPatientIDsByInfo(identificationNumber, out ids);
                        // With exactly one match that patient is set and its id is written back into
                        // ids[0]. With any other count, or none (null), the whole array is passed and
                        // the message reports that the patient manager is asked to surface.
                        if (ids != null && ids.Length == 1)
                        {
                            // With one match, the patient ID written back replaces ids[0] and is
                            // then logged.
                            moduleAPI.SetPatientByInfo(ids, out ids[0]);
                            WriteMessage(string.Format("Setting patient with ID: {0}", ids[0]));
                        }
                        else
                        {
                            int tmp;
                            moduleAPI.SetPatientByInfo(ids, out tmp);
                            WriteMessage("Requesting the patient mgr. to surface");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                WriteMessage("Set patient from Identification throw exception: " + ex);
            }

        }

        /// <summary>
        /// Removes an identification string typed into the dialog, using the same dialog class as
        /// Put.
        /// </summary>
        private void btnDeleteIdentification_Click(object sender, EventArgs e)
        {
            WriteMessage("Delete Patient Identification");

            using (PutIdentification delIdenfitication = new PutIdentification())
            {
                try
                {
                    delIdenfitication.Text = "Delete Identification";
                    if (delIdenfitication.ShowDialog() == DialogResult.OK)
                    {
                        string identificationNumber = delIdenfitication.textBox1.Text;
                        // Only the typed text is passed; the log message assumes the call
                        // succeeded when it returns without an exception.
                        moduleAPI.DeleteInfoByPatientID(identificationNumber);
                        this.WriteMessage("Identification " + identificationNumber + " was deleted");
                    }
                }
                catch (Exception ex)
                {
                    WriteMessage("Delete Identification throw exception: " + ex);
                }
            }
        }

        /// <summary>
        /// Asks the API whether Noah responds and logs one of two messages.
        /// </summary>
        private void btnCheckNoah_Click(object sender, EventArgs e)
        {
            WriteMessage("Check Noah");

            try
            {
                bool alive = moduleAPI.IsNoahAlive();
                if (alive)
                    WriteMessage("Noah is alive and kicking");
                else
                {
                    WriteMessage("Noah is not working properly");
                }

            }
            catch (Exception ex)
            {
                WriteMessage("Check Noah throw exception: " + ex);
            }
        }

        /// <summary>
        /// Logs client and server versions and the three blob size limits from the static
        /// properties call.
        /// </summary>
        private void btnGetNoahPropertiesButton_Click(object sender, EventArgs e)
        {
            WriteMessage("Getting Noah Properties:");

            try
            {
                NoahProperties noahProperties = ModuleAPI.GetNoahProperties();
                NoahProperties.NoahVersion clientVersion = noahProperties.ClientVersion;
                NoahProperties.NoahVersion serverVersion = noahProperties.ServerVersion;
                // A non-empty patch adds " (patch)" after the four version parts; an empty patch
                // adds nothing, and a null patch differs from String.Empty and yields " ()".
                string patchString = clientVersion.PatchVersion != String.Empty ? String.Format(" ({0})", clientVersion.PatchVersion) : String.Empty;
                WriteMessage(string.Format("NoahClient Version = [{0}.{1}.{2}.{3}{4}]",
                    clientVersion.FileMajorPart,
                    clientVersion.FileMinorPart,
                    clientVersion.FileBuildPart,
                    clientVersion.FilePrivatePart,
                    patchString));
                // A null server version produces a hint to connect instead of version numbers.
                if (serverVersion != null)
                {
                    patchString = serverVersion.PatchVersion != String.Empty ? String.Format(" ({0})", serverVersion.PatchVersion) : String.Empty;
                    WriteMessage(string.Format("NoahServer Version = [{0}.{1}.{2}.{3}{4}]",
                        serverVersion.FileMajorPart,
                        serverVersion.FileMinorPart,
                        serverVersion.FileBuildPart,
                        serverVersion.FilePrivatePart,
                        patchString));
                }
                else
                {
                    WriteMessage("Connect to Noah for server version information!");
                }
                // Public data, private data and setup data limits, in bytes.
                WriteMessage(string.Format("Max BLOB Size for Public data = [{0}] bytes",
                    noahProperties.MaxBigBlobSize));
                WriteMessage(string.Format("Max BLOB Size for Private data = [{0}] bytes",
                    noahProperties.MaxSmallBlobSize));
                WriteMessage(string.Format("Max BLOB Size for User and Patient data = [{0}] bytes",
                    noahProperties.MaxSetupBlobSize));
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged here, not the full stack trace other handlers print.
                WriteMessage("btnGetNoahPropertiesButton_Click Exception caught: " + ex.Message);
            }
        }

        /// <summary>
        /// Prints the launch parameters this process was started with; fields that are null are
        /// left out, Print is always shown.
        /// </summary>
        private void btnGetLaunchInfoButton_Click(object sender, EventArgs e)
        {
            WriteMessage("Get LaunchInfo");
            try
            {
                LaunchInfo launchInfo = moduleAPI.GetLaunchInfo();
                WriteMessage("Launch info (showing values that are != null) :");

                // ModuleId is nullable and printed only when present.
                if (launchInfo.ModuleId != null)
                    WriteMessage("Module ID: " + launchInfo.ModuleId);
                if (launchInfo.Action != null)
                    WriteMessage("Action ID:" + launchInfo.Action.Id);
                if (launchInfo.ActionGroup != null)
                    WriteMessage("Action group: " + launchInfo.ActionGroup);
                if (launchInfo.IMCClient != null)
                    WriteMessage("IMC Client: " + launchInfo.IMCClient);
                if (launchInfo.UnboundAction != null)
                    WriteMessage("Unbound Action: " + launchInfo.UnboundAction);
                // Printed unconditionally because Print is a plain boolean.
                WriteMessage("Print Action: " + launchInfo.Print);
            }
            catch (Exception ex)
            {
                WriteMessage("Get Launch Info Exception caught: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds three actions and submits them together with AddEx so their IDs come back as one
        /// array.
        /// </summary>
        private void btnAddActions_Click(object sender, EventArgs e)
        {
            WriteMessage("Add Actions");
            if (CurrentManufactureModuleID == Noah4SampleMainForm.ManufactureModuleIDaud)
                WriteMessage("Add an audiogram actions to the CurrentSession");

            // This local bool hides the CreateActions method name inside this handler; it turns
            // false if any format 500 action fails validation.
            bool CreateActions = true;

            try
            {
                if (this.moduleAPI != null &&
                                this.moduleAPI.CurrentSession != null)
                {
                    // The array always holds three actions; both branches fill all three slots.
                    Privevex.Noah.Modules.Action[] action = new Privevex.Noah.Modules.Action[3];

                    if (CurrentManufactureModuleID == Noah4SampleMainForm.ManufactureModuleIDaud)
                    {
                        DateTime actiongroup = DateTime.Now;
                        short format = 100;
                        // Yes switches all three audiograms to format 500; No keeps 100 without
                        // public data.
                        if (MessageBox.Show(this, string.Format("Do you want create a format 500 audiogram action (Yes/No)"), "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            format = 500;
                        for (int x = 0; x < action.Length; x++)
                        {
                            action[x] = new Privevex.Noah.Modules.Action()
                            {
                                DataType = new Privevex.Noah.Modules.DataType()
                                {
                                    Code = 1,
                                    Format = format,
                                    FormatExt = 0
                                },
                                Description = "New Test Audiogram Action",
                            };
                            // All three audiograms share one action group timestamp taken before
                            // the loop.
                            action[x].ActionGroup = actiongroup;
                            // create a 500 action
                            if (format == 500)
                            {
                                // Format 500 asks for an XML file once per action, so three
                                // dialogs appear.
                                byte[] PublicData = GetPublicBlobtoSave();
                                action[x].SetPublicData(PublicData);
                                try
                                {
                                    action[x].ValidateData();
                                }
                                catch (FormatException)
                                {
                                    // One failed validation blocks the whole batch, since AddEx
                                    // runs only when the flag is still true.
                                    CreateActions = false;
                                    WriteMessage("Audiogram in format 500 did not validate.");
                                }
                            }
                        }
                    }else{
                    // Fitting and other identities get three code 131 actions in format 100; each
                    // takes its own DateTime.Now, so their action group values may differ.
                    action[0] = new Privevex.Noah.Modules.Action(){
                            DataType = new Privevex.Noah.Modules.DataType()
                            {
                                Code = 131,
                                Format = 100,
                                FormatExt = 0
                            },
                            Description = "New Test Fitting Action no 1",
                            ActionGroup = DateTime.Now
                        };
                    action[1] = new Privevex.Noah.Modules.Action()
                    {
                        DataType = new Privevex.Noah.Modules.DataType()
                        {
                            Code = 131,
                            Format = 100,
                            FormatExt = 0
                        },
                        Description = "New Test Fitting Action no 2",
                        ActionGroup = DateTime.Now
                    };
                    action[2] = new Privevex.Noah.Modules.Action()
                    {
                        DataType = new Privevex.Noah.Modules.DataType()
                        {
                            Code = 131,
                            Format = 100,
                            FormatExt = 0
                        },
                        Description = "New Test Fitting Action no 3",
                        ActionGroup = DateTime.Now
                    };
                    }
                    // Nothing is added when any validation failed.
                    if(CreateActions){
                        // IDs come back in one array, one per submitted action.
                        int[] id = moduleAPI.CurrentSession.Actions.AddEx(action);
                        string IDs = "";
                        // Joins the IDs with ", " and trims the trailing separator, e.g. 5, 6 and
                        // 7 become "5, 6, 7".
                        for(int n=0; n < id.Length; n++)  IDs = IDs + id[n] + ", ";
                        IDs = IDs.TrimEnd(new char[] { ' ', ',' });
                        this.WriteMessage(String.Format("Actions created {0}, ActionsIDs {1}", id.Length, IDs));
                    }
                }
                else
                    WriteMessage("Unable to create action, patient not set");
            }
            catch (Exception ex)
            {
                WriteMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Builds right and left selections plus right and left fittings in one action group, each
        /// fitting referencing the matching selection's ID.
        /// </summary>
        private void bntAddFitAction_Click(object sender, EventArgs e)
        {
            WriteMessage("Add Fitting Action");

            // Guards run in order: connection, fitting identity (11236), then current session.
            if(!ConnectedToNoah){
                WriteMessage("Not connected to Noah");
                return;
            }
            
            // Measurement and other identities get only a log line.
            if (CurrentManufactureModuleID != Noah4SampleMainForm.ManufactureModuleIDfit)
            {
                WriteMessage("Current module is not the fitting module, so nothing happens!");
                return;
            }
            WriteMessage("This shows how to make a fitting action and how to get the id for the newly created action");
            if (this.moduleAPI.CurrentSession == null)
            {
                WriteMessage("Unable to create action, patient not set");
                return;
            }
            try
            {
                // Create Fit Action
                int RightSelect = 0, LeftSelect = 0;
                // One timestamp shared by all four actions so they form one group.
                DateTime actiongroup = DateTime.Now;
 
                short format = 0;
                // Yes builds the four actions in format 500 from XML files; No uses format 0
                // without public data.
                if (MessageBox.Show(this, string.Format("Do you want create a format 500 fitting action (Yes/No)"), "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    format = 500;
                // Create a 500 action
                if (format == 500)
                {
                    try
                    {
                        // Selections are added first because the fitting actions need their
                        // returned IDs.
                        Privevex.Noah.Modules.Action Select_Right = new Privevex.Noah.Modules.Action()
                        {
                            DataType = new Privevex.Noah.Modules.DataType()
                            {
                                Code = 130,
                                Format = 500,
                                FormatExt = 0
                            },
                            Description = "Selection Right",
                            ActionGroup = actiongroup
                        };

                        // Each of the four format 500 actions asks for its own XML file.
                        byte[] RightPublicData = GetPublicBlobtoSave();
                        Select_Right.SetPublicData(RightPublicData);
                        try
                        {
                            Select_Right.ValidateData();

                            // RightSelect stays 0 if validation fails, which later makes the right
                            // fitting carry no reference.
                            RightSelect = moduleAPI.CurrentSession.Actions.Add(Select_Right);
                            WriteMessage(string.Format("Added '{0}' with ID {1}", Select_Right.Description, RightSelect));
                        }
                        catch (FormatException)
                        {
                           
                            WriteMessage("Fitting in format 500 did not validate.");
                        }
                    }
                    catch (Exception ex1)
                    {
                        // Each of the four steps has its own try block, so a failure in one still
                        // lets the next ones run.
                        WriteMessage(String.Format("Exception creating Left Selection action {0}", ex1));
                    }
                    try
                    {
                        Privevex.Noah.Modules.Action Selection_Left = new Privevex.Noah.Modules.Action()
                        {
                            DataType = new Privevex.Noah.Modules.DataType()
                            {
                                Code = 129,
                                Format = 500,
                                FormatExt = 0
                            },
                            Description = "Selection Left",
                            ActionGroup = actiongroup
                        };

                        byte[] LeftPublicData = GetPublicBlobtoSave();
                        Selection_Left.SetPublicData(LeftPublicData);

                        try
                        {
                            Selection_Left.ValidateData();
                            LeftSelect = moduleAPI.CurrentSession.Actions.Add(Selection_Left);
                            WriteMessage(string.Format("Added '{0}' with ID {1}", Selection_Left.Description, LeftSelect));
                        }
                        catch (FormatException)
                        {
 
                            WriteMessage("Fitting in format 500 did not validate.");
                        }
                    }
                    catch (Exception ex1)
                    {
                        WriteMessage(String.Format("Exception creating Left Selection action {0}", ex1));
                    }
                    try
                    {
                        // Code 132 "Fitting Right" references RightSelect when it is non-zero,
                        // otherwise ReferencedActions is null.
                        Privevex.Noah.Modules.Action fit_Right = new Privevex.Noah.Modules.Action()
                        {
                            DataType = new Privevex.Noah.Modules.DataType()
                            {
                                Code = 132,
                                Format = 500,
                                FormatExt = 0
                            },
                            Description = "Fitting Right",
                            ActionGroup = actiongroup,
                            ReferencedActions = (RightSelect == 0 ? null : new int[] { RightSelect }) /* Reference made in fitting action to R selecttino */
                        };
                        // Like the selections, the fitting blob comes from a user-chosen file and
                        // must pass ValidateData before Add.
                        byte[] FRPublicData = GetPublicBlobtoSave();
                        fit_Right.SetPublicData(FRPublicData);
                        try
                        {
                            fit_Right.ValidateData();
                            int fit_right = moduleAPI.CurrentSession.Actions.Add(fit_Right);
                            WriteMessage(string.Format("Added '{0}' with ID {1} referring to ID {2}", fit_Right.Description, fit_right, RightSelect));
                        }
                        catch (FormatException)
                        {
                            WriteMessage("Fitting in format 500 did not validate.");
                        }
                    }
                    catch (Exception ex1)
                    {
                        WriteMessage(String.Format("Exception creating Left Selection action {0}", ex1));
                    }
                    try
                    {
                        // Code 131 "Fitting Left" references LeftSelect the same way.
                        Privevex.Noah.Modules.Action fit_Left = new Privevex.Noah.Modules.Action()
                        {
                            DataType = new Privevex.Noah.Modules.DataType()
                            {
                                Code = 131,
                                Format = 500,
                                FormatExt = 0
                            },
                            Description = "Fitting Left",
                            ActionGroup = actiongroup,
                            ReferencedActions = (LeftSelect == 0 ? null : new int[] { LeftSelect }) /* Reference made in fitting action to L selection */
                        };
                        byte[] FLPublicData = GetPublicBlobtoSave();
                        fit_Left.SetPublicData(FLPublicData);
                        try
                        {
                            fit_Left.ValidateData();
                            int fit_left = moduleAPI.CurrentSession.Actions.Add(fit_Left);
                            WriteMessage(string.Format("Added '{0}' with ID {1} referring to ID {2}", fit_Left.Description, fit_left, LeftSelect));
                        }
                        catch (FormatException)
                        {
                            WriteMessage("Fitting in format 500 did not validate.");
                        }

                    }
                    catch (Exception ex1)
                    {
                        WriteMessage(String.Format("Exception creating Left Selection action {0}", ex1));
                    }
                }else{
                    // Format 0 path: no blobs or validation, and no per-step try blocks, so an
                    // exception stops the remaining steps through the outer catch.
                    Privevex.Noah.Modules.Action Select_Right = new Privevex.Noah.Modules.Action()
                    {
                        DataType = new Privevex.Noah.Modules.DataType()
                        {
                            Code = 130,
                            Format = 0,
                            FormatExt = 0
                        },
                        Description = "Selection Right",
                        ActionGroup = actiongroup
                    };
                    // Worked example: if Add returns 40 here and 41 for the left selection, the
                    // right fitting references 40 and the left fitting 41.
                    RightSelect = moduleAPI.CurrentSession.Actions.Add(Select_Right);
                    WriteMessage(string.Format("Added '{0}' with ID {1}", Select_Right.Description, RightSelect));

                    Privevex.Noah.Modules.Action Selection_Left = new Privevex.Noah.Modules.Action()
                    {
                        DataType = new Privevex.Noah.Modules.DataType()
                        {
                            Code = 129,
                            Format = 0,
                            FormatExt = 0
                        },
                        Description = "Selection Left",
                        ActionGroup = actiongroup
                    };
                    LeftSelect = moduleAPI.CurrentSession.Actions.Add(Selection_Left);
                    WriteMessage(string.Format("Added '{0}' with ID {1}", Selection_Left.Description, LeftSelect));

                    Privevex.Noah.Modules.Action fit_Right = new Privevex.Noah.Modules.Action()
                        {
                            DataType = new Privevex.Noah.Modules.DataType()
                            {
                                Code = 132,
                                Format = 0,
                                FormatExt = 0
                            },
                            Description = "Fitting Right",
                            ActionGroup = actiongroup,
                            ReferencedActions = (RightSelect == 0 ? null : new int[] { RightSelect /* Reference made in fitting action to R selecttino */ })
                        };
                    // Logged with the referenced ID so the link is visible in the message box.
                    int fit_right = moduleAPI.CurrentSession.Actions.Add(fit_Right);
                    WriteMessage(string.Format("Added '{0}' with ID {1} referring to ID {2}", fit_Right.Description, fit_right, RightSelect));


                    Privevex.Noah.Modules.Action fit_Left = new Privevex.Noah.Modules.Action()
                    {
                        DataType = new Privevex.Noah.Modules.DataType()
                        {
                            Code = 131,
                            Format = 0,
                            FormatExt = 0
                        },
                        Description = "Fitting Left",
                        ActionGroup = actiongroup,
                        ReferencedActions = (LeftSelect == 0 ? null : new int[] { LeftSelect }) /* Reference made in fitting action to L selection */
                    };
                    int fit_left = moduleAPI.CurrentSession.Actions.Add(fit_Left);
                    WriteMessage(string.Format("Added '{0}' with ID {1} referring to ID {2}", fit_Left.Description, fit_left, LeftSelect));
                }
            }
            catch (Exception ex)
            {
                WriteMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Lists the current patient's sessions and actions restricted by a filter on one data type
        /// chosen in a dialog.
        /// </summary>
        private void btnSessionFilter_Click(object sender, EventArgs e)
        {
            WriteMessage("SessionFilter");
            // This DataType is the selection dialog of this program, not
            // Privevex.Noah.Modules.DataType. That is why the Noah type is always written with its
            // namespace in this file.
            DataType selectedType = new DataType();
            Privevex.Noah.Modules.DataType dType = new Privevex.Noah.Modules.DataType();


            // If the dialog is not confirmed, dType keeps its default values and is still applied
            // as the filter below.
            if (selectedType.ShowDialog(this) == DialogResult.OK)
            {
                dType.Code = selectedType.Code;
                // RetriveAll requests every format of the chosen code by setting Format to -1.
                if (selectedType.RetriveAll)
                    dType.Format = -1;
                else
                {
                    dType.Format = selectedType.Format;
                }
                dType.FormatExt = selectedType.FormatExt;
            }

            WriteMessage("Iterate through Patient objects with applied session filter");

            try
            {
                if (this.moduleAPI != null &&
                    this.moduleAPI.CurrentPatient != null)
                {
                    WriteMessage("Patient: {0}, {1}", moduleAPI.CurrentPatient.Number, moduleAPI.CurrentPatient.FirstName);
                    
                    Sessions sessions = moduleAPI.CurrentPatient.Sessions;
                    // The filter holds exactly one data type, the one from the dialog.
                    DataTypes dtypes = new DataTypes();
                    SessionFilter sfilter = new SessionFilter();
                    sfilter.DataTypes = dtypes; 
                    sfilter.DataTypes.Add(dType);
                    // The filter is assigned to the Sessions collection before it is enumerated,
                    // so the loop below sees the filtered sessions.
                    sessions.Filter = sfilter;

                    foreach (Session session in sessions)
                    {

                        WriteMessage("  Session: {0}", session.CreateDate.ToShortDateString());
                        foreach (Privevex.Noah.Modules.Action action in session.Actions)
                        {
                            WriteMessage("    Action: {0}, {1}, {2}, {3}",
                                action.Description, action.DataType.Code, action.DataType.Format, action.DataType.FormatExt);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                WriteMessage(ex.ToString());
            }


        }

        /// <summary>
        /// Adds one code 256 action in format 100 carrying a short ASCII text as public data.
        /// </summary>
        private void btnJournalAction_click(object sender, EventArgs e)
        {
            WriteMessage("Add Journal Action");
            if (this.moduleAPI.CurrentSession == null)
            {
                WriteMessage("Unable to create action, patient not set");
                return;
            }
            try
            {
                DateTime actiongroup = DateTime.Now;
                Privevex.Noah.Modules.Action JournalAction = new Privevex.Noah.Modules.Action()
                {
                    DataType = new Privevex.Noah.Modules.DataType()
                    {
                        Code = 256, // Journal Action Type
                        Format = 100,
                        FormatExt = 0
                    },
                    Description = "Journal action test foreign module",
                    ActionGroup = actiongroup
                };
                // ASCII encoding of "This is a test" gives 14 bytes.
                JournalAction.SetPublicData(System.Text.Encoding.ASCII.GetBytes("This is a test"));

                // Add returns the new action ID, logged with the text that was stored.
                int j_action = moduleAPI.CurrentSession.Actions.Add(JournalAction);
                WriteMessage(string.Format("Added '{0}' with ID {1} PublicData {2}", JournalAction.Description, j_action, "This is a test"));
            }
            catch (Exception ex)
            {
                WriteMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Stores text typed in a dialog as the current patient's setup data.
        /// </summary>
        private void btnSetPatientData_Click(object sender, EventArgs e)
        {
            WriteMessage("Set Patient Setup");
            try{
                if (moduleAPI.CurrentPatient == null)
                {
                    this.WriteMessage("Patient is not set as a current patient. Set a patient in order to continue.");
                    return;
                }
                SetupData getData = new SetupData();
                if (getData.ShowDialog(this) == DialogResult.OK)
                {
                    // ASCII encoding turns every character outside 0 to 127 into '?'.
                    byte[] data = System.Text.Encoding.ASCII.GetBytes(getData.stringData);
                    moduleAPI.CurrentPatient.SetSetupData(data);
                }
                // Close runs whether or not OK was pressed.
                getData.Close();
            }
            catch (Exception ex)
            {
                WriteMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Reads the current patient's setup data and logs it as text.
        /// </summary>
        private void btnGetPatientData_Click(object sender, EventArgs e)
        {
            WriteMessage("Get Patient Setup");
            try{
                if (moduleAPI.CurrentPatient == null)
                {
                    this.WriteMessage("Patient is not set as current patient. Set a patient in order to continue.");
                    return;
                }
                byte[] data = moduleAPI.CurrentPatient.GetSetupData();
                // Decoded as ASCII, so bytes above 127 show as '?'; a null array throws and is
                // logged by the catch.
                WriteMessage(System.Text.Encoding.ASCII.GetString(data));

            }
            catch (Exception ex)
            {
                WriteMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Lists setup blobs returned for company modules, one line per entry with patient ID,
        /// module ID and the setup decoded as ASCII.
        /// </summary>
        private void btnGetPatientSetupForCompanyModules_Click(object sender, EventArgs e)
        {
            WriteMessage("Get Patient Setup For Company Modules");

            try
            {
                PatientSetup[] psa = moduleAPI.GetPatientSetupForCompanyModulesEx();
                foreach (PatientSetup ps in psa)
                {
                    byte[] data = ps.Setup;
                    WriteMessage(String.Format("Patient id: {0} module id: {1} setup: {2} ", ps.PatientId, ps.ModuleId, System.Text.Encoding.ASCII.GetString(data)));
                }

            }
            catch (Exception ex)
            {
               WriteMessage(ex.ToString());
            }

        }

        /// <summary>
        /// Same output layout as the company-modules handler, but from GetPatientsSetupEx.
        /// </summary>
        private void btnGetPatientsSetup_Click(object sender, EventArgs e)
        {
            WriteMessage("Get Patient Setup");

            try
            {
                PatientSetup[] psa = moduleAPI.GetPatientsSetupEx();
                foreach (PatientSetup ps in psa)
                {
                    byte[] data = ps.Setup;
                    WriteMessage(String.Format("Patient id: {0} module id: {1} setup: {2} ", ps.PatientId, ps.ModuleId, System.Text.Encoding.ASCII.GetString(data)));
                }

            }
            catch (Exception ex)
            {
                WriteMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Adds one action, asks Noah to close this module and relaunch the module with the same ID
        /// on that action, then disconnects.
        /// </summary>
        private void btnDisconnectAndLaunch_Click(object sender, EventArgs e)
        {
            WriteMessage("Disconnect and Launch");

            if (!ConnectedToNoah)
            {
                WriteMessage("Not connected to Noah");
                return;
            }
            if (this.moduleAPI.CurrentSession == null)
            {
                WriteMessage("Unable to create action, patient not set");
                return;
            }

            // Precondition checked above: a current session exists.
            CreateActions(1);

            // Same formula as the public constants: a fitting connection gives 99 * 65536 + 11236
            // = 6,499,300.
            int NoahModuleID = Noah4SampleMainForm.ManufactureID * 65536 + CurrentManufactureModuleID;

            Privevex.Noah.Modules.Action newaction = null;
            // The last action in the collection after the add is the one handed to the launch;
            // with an empty collection null is passed.
            if(moduleAPI.CurrentSession.Actions.Count > 0)
                newaction = moduleAPI.CurrentSession.Actions[moduleAPI.CurrentSession.Actions.Count - 1];


            // The first module whose ID equals ours is launched; with no match nothing is
            // launched, yet the code still disconnects and logs the launch message.
            foreach (Module module in moduleAPI.Modules)
            {
                if (NoahModuleID == module.ModuleId)
                {
                    moduleAPI.CloseAndLaunchWithAction(module, newaction);
                    break;
                }
            }

            // Runs after CloseAndLaunchWithAction; the flag guard makes it harmless if a
            // CloseRequested notification already disconnected.
            DisconnectFromNoah();
            WriteMessage("Disconnect from Noah and new module launched");
        }

        /// <summary>
        /// Appends one line to the message box, formatting only when arguments are given, so texts
        /// holding braces such as exception dumps are never passed to string.Format.
        /// </summary>
        private void WriteMessage(string message, params object[] ol)
        {
            if (messages.InvokeRequired)
            {
                // Off the UI thread the call is posted with BeginInvoke and returns at once; the
                // repost carries the same message and arguments.
                messages.BeginInvoke((MethodInvoker)(() => WriteMessage(message, ol)));
                return;
            }
            // Example: ("Added Action with ID={0}") with no arguments is written as is, while
            // ("Session: {0}", date) is formatted first.
            messages.Text += (ol == null || ol.Length == 0 ? message : string.Format(message, ol)) + Environment.NewLine;
            // Moves the caret to the end and scrolls there so the newest line stays visible.
            this.messages.Select(this.messages.Text.Length, 0);
            this.messages.ScrollToCaret();
        }

        private void btnMessageClear_Click(object sender, EventArgs e)
        {
            // Only clears the log; no connection state changes.
            messages.Text = "";
        }

        /// <summary>
        /// Maps the three combined IDs to fixed labels; any other value is shown with its number,
        /// e.g. 6,499,300 gives "Fitting test module".
        /// </summary>
        private string ModuleIDTostring(int ModuleID)
        {
            if (ModuleID == Noah4SampleMainForm.AudiogramModuleID)
                return "Audiogram test module";
            if (ModuleID == Noah4SampleMainForm.FittingModuleID)
                return "Fitting test module";
            if (ModuleID == Noah4SampleMainForm.OtherModuleID)
                return "Other test module";
            else
                return String.Format("As unknown module with module ID {0}", ModuleID);
        }


        /// <summary>
        /// This sample code demonstrates how to get all journal
        /// actions for one patient. 
        /// </summary>
        private void btnViewjourAct_Click(object sender, EventArgs e)
        {
            WriteMessage("Get Journal Actions");

            if (this.moduleAPI.CurrentPatient == null)
            {
                WriteMessage("Unable to get actions, patient not set");
                return;
            }
            // SelectMany flattens the actions of every session into one sequence, and the filter
            // keeps those with code 256, the journal code used in btnJournalAction_click.
            try
            {
                // Check for data type 'NORMAL' aka journal action   
                foreach (Privevex.Noah.Modules.Action action in moduleAPI.CurrentPatient.Sessions.SelectMany(x => x.Actions)
                    .Where(x => x.DataType.Code == 256))
                {
                    // Only description and ID are logged for each match.
                    WriteMessage(string.Format("Found '{0}' with ID {1}", action.Description, action.Id));
                    // Public data in a binary format
                    byte[] data = action.GetPublicData();
                }
            }
            catch (Exception ex)
            {
                WriteMessage(ex.ToString());
            }

        }

        /// <summary>
        /// Lists all module names Noah reports and launches the one the user picks, with no action
        /// attached.
        /// </summary>
        private void btnStartModule_Click(object sender, EventArgs e)
        {
            
             // The button is already disabled while disconnected, so this guard only matters if
             // the handler is called another way.
             if (!ConnectedToNoah)
            {
                WriteMessage("Not connected to Noah");
                return;
            }
            // Eaxaple of starting another module
            // ==================================
            // Launch a module by displaying a list with all modules

            SelectModule message = new SelectModule(moduleAPI.Modules.Select(x => x.Name));

            // Nothing launches unless the selection dialog closes with OK.
            if (message.ShowDialog() == DialogResult.OK)
            { 
                // Start the another module
                try
                {
                    // Modules are matched by name; with duplicate names the first match wins
                    // because of the break.
                    foreach (Module module in moduleAPI.Modules)
                        {
                            // message.ModuleName is the selected module from the list
                            if (module.Name == message.ModuleName)
                            {
                                // A null action launches the module without data to open.
                                moduleAPI.LaunchWithAction(module, null);
                                break;
                            }
                        }

                }
                catch (Exception ex)
                {
                    WriteMessage("Start module throw exception: " + ex);
                }
            }
        }

        private void swictPatientDisconnectCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            // Only updates the field; Connect reads it, and the box is disabled while connected.
            SwitchPatientDisconnect = SwitchPatientDisconnectcheckBox.Checked;
        }


        /// <summary>
        /// Returns the path of a user-chosen ZIP file, or null when cancelled; it shares
        /// openFileDialog with GetPublicBlobtoSave and changes its filter.
        /// </summary>
        public string GetValidationFile()
        {

            // This filter stays set until GetPublicBlobtoSave sets the XML filter again.
            openFileDialog.Filter = "ZIP Files (*.zip)|*.zip";
            openFileDialog.Title = "Select a ZIP File";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // return file
                return openFileDialog.FileName;
            }

            // Null tells the caller to stop without contacting Noah.
            return null;
        }

        /// <summary>
        /// Para: None.
        /// Description: Shows how to transfer a zip file containing
        /// validation files to Noah. At least one of the data types allocated
        /// to the module has to have validation.
        /// 
        /// Tip: Use OpenFileDialog instead of hardcoded path.
        /// </summary>
        private void btnUpdateValidationFiles_Click(object sender, EventArgs e)
        {
            // A cancelled dialog returns here before any API call.
            string txtFilePath = GetValidationFile();
            if(txtFilePath == null)
                return;
            try
            {
                // The whole ZIP path is passed to the API; success and failure are both logged
                // with the path or exception.
                moduleAPI.PutValidationFiles(txtFilePath);
                WriteMessage("Validation file {0} tranfered to server", txtFilePath);
            }
            catch (Exception ex)
            {
                WriteMessage("PutValidationFiles throw an exception: {0}", ex);
            }
        }
    }
}
