namespace Noah4SampleModule
{
    partial class Noah4SampleMainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Noah4SampleMainForm));
            this.btnModuleRegister2Noah4AsFitting = new System.Windows.Forms.Button();
            this.btnAddAction = new System.Windows.Forms.Button();
            this.btnIterateThroughClientObjects = new System.Windows.Forms.Button();
            this.btnConnec2Noah4 = new System.Windows.Forms.Button();
            this.messages = new System.Windows.Forms.TextBox();
            this.btnConvertData = new System.Windows.Forms.Button();
            this.btnUnregisterFromNoah4 = new System.Windows.Forms.Button();
            this.btnMessageClear = new System.Windows.Forms.Button();
            this.btnSetPatientViaPatientManager = new System.Windows.Forms.Button();
            this.btnPutIdentification = new System.Windows.Forms.Button();
            this.btnGetIDFromIdent = new System.Windows.Forms.Button();
            this.btnDeleteIdentification = new System.Windows.Forms.Button();
            this.btnCheckNoah = new System.Windows.Forms.Button();
            this.btnSetPatientFromIdent = new System.Windows.Forms.Button();
            this.btnModuleRegister2Noah4AsMeassurement = new System.Windows.Forms.Button();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.btnConnectAsMeasurement = new System.Windows.Forms.Button();
            this.btnStartModule = new System.Windows.Forms.Button();
            this.btnGetNoahProperties = new System.Windows.Forms.Button();
            this.btnGetLaunchInfo = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.btnAddActions = new System.Windows.Forms.Button();
            this.btnAddFitAction = new System.Windows.Forms.Button();
            this.btnSessionFilter = new System.Windows.Forms.Button();
            this.btnJournalAction = new System.Windows.Forms.Button();
            this.bntSetPatientData = new System.Windows.Forms.Button();
            this.btnGetPatientData = new System.Windows.Forms.Button();
            this.btnGetPatientSetupForCompanyModules = new System.Windows.Forms.Button();
            this.btnGetPatientsSetup = new System.Windows.Forms.Button();
            this.btnDisconnectAndLaunch = new System.Windows.Forms.Button();
            this.btnViewjourAct = new System.Windows.Forms.Button();
            this.SwitchPatientDisconnectcheckBox = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btnUpdateValidationFiles = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnModuleRegister2Noah4AsFitting
            // 
            this.btnModuleRegister2Noah4AsFitting.Location = new System.Drawing.Point(11, 11);
            this.btnModuleRegister2Noah4AsFitting.Name = "btnModuleRegister2Noah4AsFitting";
            this.btnModuleRegister2Noah4AsFitting.Size = new System.Drawing.Size(138, 21);
            this.btnModuleRegister2Noah4AsFitting.TabIndex = 0;
            this.btnModuleRegister2Noah4AsFitting.Text = "Register As Fitting";
            this.btnModuleRegister2Noah4AsFitting.UseVisualStyleBackColor = true;
            this.btnModuleRegister2Noah4AsFitting.Click += new System.EventHandler(this.btnModuleRegister2Noah4_Click);
            // 
            // btnAddAction
            // 
            this.btnAddAction.Enabled = false;
            this.btnAddAction.Location = new System.Drawing.Point(11, 293);
            this.btnAddAction.Name = "btnAddAction";
            this.btnAddAction.Size = new System.Drawing.Size(138, 21);
            this.btnAddAction.TabIndex = 1;
            this.btnAddAction.Text = "Add Meassurement Action";
            this.btnAddAction.UseVisualStyleBackColor = true;
            this.btnAddAction.Click += new System.EventHandler(this.btnAddAction_Click);
            // 
            // btnIterateThroughClientObjects
            // 
            this.btnIterateThroughClientObjects.Location = new System.Drawing.Point(11, 243);
            this.btnIterateThroughClientObjects.Name = "btnIterateThroughClientObjects";
            this.btnIterateThroughClientObjects.Size = new System.Drawing.Size(138, 21);
            this.btnIterateThroughClientObjects.TabIndex = 2;
            this.btnIterateThroughClientObjects.Text = "Iterate Client objects";
            this.btnIterateThroughClientObjects.UseVisualStyleBackColor = true;
            this.btnIterateThroughClientObjects.Click += new System.EventHandler(this.btnIterateThroughPatientObjects_Click);
            // 
            // btnConnec2Noah4
            // 
            this.btnConnec2Noah4.Location = new System.Drawing.Point(11, 130);
            this.btnConnec2Noah4.Name = "btnConnec2Noah4";
            this.btnConnec2Noah4.Size = new System.Drawing.Size(138, 21);
            this.btnConnec2Noah4.TabIndex = 4;
            this.btnConnec2Noah4.Text = "Connect as Fitting";
            this.btnConnec2Noah4.UseVisualStyleBackColor = true;
            this.btnConnec2Noah4.Click += new System.EventHandler(this.btnConnec2Noah4_Click);
            // 
            // messages
            // 
            this.messages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.messages.Location = new System.Drawing.Point(299, 11);
            this.messages.Multiline = true;
            this.messages.Name = "messages";
            this.messages.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.messages.Size = new System.Drawing.Size(466, 603);
            this.messages.TabIndex = 5;
            // 
            // btnConvertData
            // 
            this.btnConvertData.Location = new System.Drawing.Point(11, 392);
            this.btnConvertData.Name = "btnConvertData";
            this.btnConvertData.Size = new System.Drawing.Size(138, 21);
            this.btnConvertData.TabIndex = 6;
            this.btnConvertData.Text = "ConvertData ";
            this.btnConvertData.UseVisualStyleBackColor = true;
            this.btnConvertData.Click += new System.EventHandler(this.btnConvertData_Click);
            // 
            // btnUnregisterFromNoah4
            // 
            this.btnUnregisterFromNoah4.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnUnregisterFromNoah4.Location = new System.Drawing.Point(11, 91);
            this.btnUnregisterFromNoah4.Name = "btnUnregisterFromNoah4";
            this.btnUnregisterFromNoah4.Size = new System.Drawing.Size(138, 21);
            this.btnUnregisterFromNoah4.TabIndex = 7;
            this.btnUnregisterFromNoah4.Text = "Unregister from Noah 4";
            this.btnUnregisterFromNoah4.UseVisualStyleBackColor = true;
            this.btnUnregisterFromNoah4.Click += new System.EventHandler(this.btnUnregisterFromNoah4_Click);
            // 
            // btnMessageClear
            // 
            this.btnMessageClear.Location = new System.Drawing.Point(12, 755);
            this.btnMessageClear.Name = "btnMessageClear";
            this.btnMessageClear.Size = new System.Drawing.Size(138, 21);
            this.btnMessageClear.TabIndex = 8;
            this.btnMessageClear.Text = "Clear MessageBox";
            this.btnMessageClear.UseVisualStyleBackColor = true;
            this.btnMessageClear.Click += new System.EventHandler(this.btnMessageClear_Click);
            // 
            // btnSetPatientViaPatientManager
            // 
            this.btnSetPatientViaPatientManager.Location = new System.Drawing.Point(11, 432);
            this.btnSetPatientViaPatientManager.Name = "btnSetPatientViaPatientManager";
            this.btnSetPatientViaPatientManager.Size = new System.Drawing.Size(138, 21);
            this.btnSetPatientViaPatientManager.TabIndex = 9;
            this.btnSetPatientViaPatientManager.Text = "SetPatient Via P.B.";
            this.btnSetPatientViaPatientManager.UseVisualStyleBackColor = true;
            this.btnSetPatientViaPatientManager.Click += new System.EventHandler(this.btnSetPatient_Click);
            // 
            // btnPutIdentification
            // 
            this.btnPutIdentification.Location = new System.Drawing.Point(11, 459);
            this.btnPutIdentification.Name = "btnPutIdentification";
            this.btnPutIdentification.Size = new System.Drawing.Size(138, 21);
            this.btnPutIdentification.TabIndex = 10;
            this.btnPutIdentification.Text = "Put Identification";
            this.btnPutIdentification.UseVisualStyleBackColor = true;
            this.btnPutIdentification.Click += new System.EventHandler(this.btnPutIdentification_Click);
            // 
            // btnGetIDFromIdent
            // 
            this.btnGetIDFromIdent.Location = new System.Drawing.Point(11, 486);
            this.btnGetIDFromIdent.Name = "btnGetIDFromIdent";
            this.btnGetIDFromIdent.Size = new System.Drawing.Size(138, 21);
            this.btnGetIDFromIdent.TabIndex = 11;
            this.btnGetIDFromIdent.Text = "Get ID From Ident";
            this.btnGetIDFromIdent.UseVisualStyleBackColor = true;
            this.btnGetIDFromIdent.Click += new System.EventHandler(this.btnGetIDFromIdent_Click);
            // 
            // btnDeleteIdentification
            // 
            this.btnDeleteIdentification.Location = new System.Drawing.Point(11, 539);
            this.btnDeleteIdentification.Name = "btnDeleteIdentification";
            this.btnDeleteIdentification.Size = new System.Drawing.Size(138, 21);
            this.btnDeleteIdentification.TabIndex = 12;
            this.btnDeleteIdentification.Text = "Delete Identification";
            this.btnDeleteIdentification.UseVisualStyleBackColor = true;
            this.btnDeleteIdentification.Click += new System.EventHandler(this.btnDeleteIdentification_Click);
            // 
            // btnCheckNoah
            // 
            this.btnCheckNoah.Location = new System.Drawing.Point(155, 38);
            this.btnCheckNoah.Name = "btnCheckNoah";
            this.btnCheckNoah.Size = new System.Drawing.Size(138, 21);
            this.btnCheckNoah.TabIndex = 13;
            this.btnCheckNoah.Text = "Check Noah";
            this.btnCheckNoah.UseVisualStyleBackColor = true;
            this.btnCheckNoah.Click += new System.EventHandler(this.btnCheckNoah_Click);
            // 
            // btnSetPatientFromIdent
            // 
            this.btnSetPatientFromIdent.Location = new System.Drawing.Point(11, 512);
            this.btnSetPatientFromIdent.Name = "btnSetPatientFromIdent";
            this.btnSetPatientFromIdent.Size = new System.Drawing.Size(138, 21);
            this.btnSetPatientFromIdent.TabIndex = 14;
            this.btnSetPatientFromIdent.Text = "SetPatient From Ident";
            this.btnSetPatientFromIdent.UseVisualStyleBackColor = true;
            this.btnSetPatientFromIdent.Click += new System.EventHandler(this.SetPatientFromIdent_Click);
            // 
            // btnModuleRegister2Noah4AsMeassurement
            // 
            this.btnModuleRegister2Noah4AsMeassurement.Location = new System.Drawing.Point(11, 38);
            this.btnModuleRegister2Noah4AsMeassurement.Name = "btnModuleRegister2Noah4AsMeassurement";
            this.btnModuleRegister2Noah4AsMeassurement.Size = new System.Drawing.Size(138, 21);
            this.btnModuleRegister2Noah4AsMeassurement.TabIndex = 15;
            this.btnModuleRegister2Noah4AsMeassurement.Text = "Register As Measurement";
            this.btnModuleRegister2Noah4AsMeassurement.UseVisualStyleBackColor = true;
            this.btnModuleRegister2Noah4AsMeassurement.Click += new System.EventHandler(this.btnRegisterAsMeas_Click);
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Location = new System.Drawing.Point(11, 210);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(138, 21);
            this.btnDisconnect.TabIndex = 16;
            this.btnDisconnect.Text = "Disconnect from Noah 4";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // btnConnectAsMeasurement
            // 
            this.btnConnectAsMeasurement.Location = new System.Drawing.Point(11, 156);
            this.btnConnectAsMeasurement.Name = "btnConnectAsMeasurement";
            this.btnConnectAsMeasurement.Size = new System.Drawing.Size(138, 21);
            this.btnConnectAsMeasurement.TabIndex = 17;
            this.btnConnectAsMeasurement.Text = "Connect as Measurement";
            this.btnConnectAsMeasurement.UseVisualStyleBackColor = true;
            this.btnConnectAsMeasurement.Click += new System.EventHandler(this.btnConnectAsMeasurement_Click);
            // 
            // btnStartModule
            // 
            this.btnStartModule.Location = new System.Drawing.Point(155, 11);
            this.btnStartModule.Name = "btnStartModule";
            this.btnStartModule.Size = new System.Drawing.Size(138, 21);
            this.btnStartModule.TabIndex = 18;
            this.btnStartModule.Text = "Start Another Module";
            this.btnStartModule.UseVisualStyleBackColor = true;
            this.btnStartModule.Click += new System.EventHandler(this.btnStartModule_Click);
            // 
            // btnGetNoahProperties
            // 
            this.btnGetNoahProperties.Location = new System.Drawing.Point(11, 566);
            this.btnGetNoahProperties.Name = "btnGetNoahProperties";
            this.btnGetNoahProperties.Size = new System.Drawing.Size(138, 21);
            this.btnGetNoahProperties.TabIndex = 19;
            this.btnGetNoahProperties.Text = "Get Noah Properties";
            this.btnGetNoahProperties.UseVisualStyleBackColor = true;
            this.btnGetNoahProperties.Click += new System.EventHandler(this.btnGetNoahPropertiesButton_Click);
            // 
            // btnGetLaunchInfo
            // 
            this.btnGetLaunchInfo.Location = new System.Drawing.Point(11, 593);
            this.btnGetLaunchInfo.Name = "btnGetLaunchInfo";
            this.btnGetLaunchInfo.Size = new System.Drawing.Size(138, 21);
            this.btnGetLaunchInfo.TabIndex = 20;
            this.btnGetLaunchInfo.Text = "Get Launch Info";
            this.btnGetLaunchInfo.UseVisualStyleBackColor = true;
            this.btnGetLaunchInfo.Click += new System.EventHandler(this.btnGetLaunchInfoButton_Click);
            // 
            // btnAddActions
            // 
            this.btnAddActions.Enabled = false;
            this.btnAddActions.Location = new System.Drawing.Point(11, 342);
            this.btnAddActions.Name = "btnAddActions";
            this.btnAddActions.Size = new System.Drawing.Size(138, 21);
            this.btnAddActions.TabIndex = 21;
            this.btnAddActions.Text = "Add Actions";
            this.btnAddActions.UseVisualStyleBackColor = true;
            this.btnAddActions.Click += new System.EventHandler(this.btnAddActions_Click);
            // 
            // btnAddFitAction
            // 
            this.btnAddFitAction.Enabled = false;
            this.btnAddFitAction.Location = new System.Drawing.Point(11, 318);
            this.btnAddFitAction.Name = "btnAddFitAction";
            this.btnAddFitAction.Size = new System.Drawing.Size(138, 21);
            this.btnAddFitAction.TabIndex = 22;
            this.btnAddFitAction.Text = "Add Fitting Action";
            this.btnAddFitAction.UseVisualStyleBackColor = true;
            this.btnAddFitAction.Click += new System.EventHandler(this.bntAddFitAction_Click);
            // 
            // btnSessionFilter
            // 
            this.btnSessionFilter.Location = new System.Drawing.Point(11, 268);
            this.btnSessionFilter.Name = "btnSessionFilter";
            this.btnSessionFilter.Size = new System.Drawing.Size(138, 21);
            this.btnSessionFilter.TabIndex = 23;
            this.btnSessionFilter.Text = "Apply Session Filter...";
            this.btnSessionFilter.UseVisualStyleBackColor = true;
            this.btnSessionFilter.Click += new System.EventHandler(this.btnSessionFilter_Click);
            // 
            // btnJournalAction
            // 
            this.btnJournalAction.Location = new System.Drawing.Point(11, 367);
            this.btnJournalAction.Name = "btnJournalAction";
            this.btnJournalAction.Size = new System.Drawing.Size(138, 21);
            this.btnJournalAction.TabIndex = 24;
            this.btnJournalAction.Text = "Add Journal Action";
            this.btnJournalAction.UseVisualStyleBackColor = true;
            this.btnJournalAction.Click += new System.EventHandler(this.btnJournalAction_click);
            // 
            // bntSetPatientData
            // 
            this.bntSetPatientData.Location = new System.Drawing.Point(12, 637);
            this.bntSetPatientData.Name = "bntSetPatientData";
            this.bntSetPatientData.Size = new System.Drawing.Size(137, 21);
            this.bntSetPatientData.TabIndex = 25;
            this.bntSetPatientData.Text = "Set Patient data";
            this.bntSetPatientData.UseVisualStyleBackColor = true;
            this.bntSetPatientData.Click += new System.EventHandler(this.btnSetPatientData_Click);
            // 
            // btnGetPatientData
            // 
            this.btnGetPatientData.Location = new System.Drawing.Point(12, 664);
            this.btnGetPatientData.Name = "btnGetPatientData";
            this.btnGetPatientData.Size = new System.Drawing.Size(138, 21);
            this.btnGetPatientData.TabIndex = 26;
            this.btnGetPatientData.Text = "Get Patient Data";
            this.btnGetPatientData.UseVisualStyleBackColor = true;
            this.btnGetPatientData.Click += new System.EventHandler(this.btnGetPatientData_Click);
            // 
            // btnGetPatientSetupForCompanyModules
            // 
            this.btnGetPatientSetupForCompanyModules.Location = new System.Drawing.Point(155, 65);
            this.btnGetPatientSetupForCompanyModules.Name = "btnGetPatientSetupForCompanyModules";
            this.btnGetPatientSetupForCompanyModules.Size = new System.Drawing.Size(138, 21);
            this.btnGetPatientSetupForCompanyModules.TabIndex = 27;
            this.btnGetPatientSetupForCompanyModules.Text = "Get setup for Cmp/Mod";
            this.btnGetPatientSetupForCompanyModules.UseVisualStyleBackColor = true;
            this.btnGetPatientSetupForCompanyModules.Click += new System.EventHandler(this.btnGetPatientSetupForCompanyModules_Click);
            // 
            // btnGetPatientsSetup
            // 
            this.btnGetPatientsSetup.Location = new System.Drawing.Point(13, 719);
            this.btnGetPatientsSetup.Name = "btnGetPatientsSetup";
            this.btnGetPatientsSetup.Size = new System.Drawing.Size(136, 21);
            this.btnGetPatientsSetup.TabIndex = 28;
            this.btnGetPatientsSetup.Text = "Get setup for patient";
            this.btnGetPatientsSetup.UseVisualStyleBackColor = true;
            this.btnGetPatientsSetup.Click += new System.EventHandler(this.btnGetPatientsSetup_Click);
            // 
            // btnDisconnectAndLaunch
            // 
            this.btnDisconnectAndLaunch.Location = new System.Drawing.Point(155, 91);
            this.btnDisconnectAndLaunch.Name = "btnDisconnectAndLaunch";
            this.btnDisconnectAndLaunch.Size = new System.Drawing.Size(138, 21);
            this.btnDisconnectAndLaunch.TabIndex = 29;
            this.btnDisconnectAndLaunch.Text = "Disconnect and launch";
            this.btnDisconnectAndLaunch.UseVisualStyleBackColor = true;
            this.btnDisconnectAndLaunch.Click += new System.EventHandler(this.btnDisconnectAndLaunch_Click);
            // 
            // btnViewjourAct
            // 
            this.btnViewjourAct.Location = new System.Drawing.Point(155, 130);
            this.btnViewjourAct.Name = "btnViewjourAct";
            this.btnViewjourAct.Size = new System.Drawing.Size(138, 21);
            this.btnViewjourAct.TabIndex = 30;
            this.btnViewjourAct.Text = "Get Journal Actions";
            this.btnViewjourAct.UseVisualStyleBackColor = true;
            this.btnViewjourAct.Click += new System.EventHandler(this.btnViewjourAct_Click);
            // 
            // SwitchPatientDisconnectcheckBox
            // 
            this.SwitchPatientDisconnectcheckBox.AutoSize = true;
            this.SwitchPatientDisconnectcheckBox.Location = new System.Drawing.Point(155, 596);
            this.SwitchPatientDisconnectcheckBox.Name = "SwitchPatientDisconnectcheckBox";
            this.SwitchPatientDisconnectcheckBox.Size = new System.Drawing.Size(138, 16);
            this.SwitchPatientDisconnectcheckBox.TabIndex = 31;
            this.SwitchPatientDisconnectcheckBox.Text = "Discnnect Switch P.";
            this.SwitchPatientDisconnectcheckBox.UseVisualStyleBackColor = true;
            this.SwitchPatientDisconnectcheckBox.CheckedChanged += new System.EventHandler(this.swictPatientDisconnectCheckbox_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(11, 65);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(138, 21);
            this.button1.TabIndex = 32;
            this.button1.Text = "Register As Other";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnRegisterAsOther_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(11, 183);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(138, 21);
            this.button2.TabIndex = 33;
            this.button2.Text = "Connect as Other";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.btnConnectAsOther_Click);
            // 
            // btnUpdateValidationFiles
            // 
            this.btnUpdateValidationFiles.Location = new System.Drawing.Point(157, 156);
            this.btnUpdateValidationFiles.Name = "btnUpdateValidationFiles";
            this.btnUpdateValidationFiles.Size = new System.Drawing.Size(138, 21);
            this.btnUpdateValidationFiles.TabIndex = 34;
            this.btnUpdateValidationFiles.TabStop = false;
            this.btnUpdateValidationFiles.Text = "Update Validation Files";
            this.btnUpdateValidationFiles.UseVisualStyleBackColor = true;
            this.btnUpdateValidationFiles.Click += new System.EventHandler(this.btnUpdateValidationFiles_Click);
            // 
            // Noah4SampleMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(806, 639);
            this.Controls.Add(this.btnUpdateValidationFiles);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.SwitchPatientDisconnectcheckBox);
            this.Controls.Add(this.btnViewjourAct);
            this.Controls.Add(this.btnDisconnectAndLaunch);
            this.Controls.Add(this.btnGetPatientsSetup);
            this.Controls.Add(this.btnGetPatientSetupForCompanyModules);
            this.Controls.Add(this.btnGetPatientData);
            this.Controls.Add(this.bntSetPatientData);
            this.Controls.Add(this.btnJournalAction);
            this.Controls.Add(this.btnSessionFilter);
            this.Controls.Add(this.btnAddFitAction);
            this.Controls.Add(this.btnAddActions);
            this.Controls.Add(this.btnGetLaunchInfo);
            this.Controls.Add(this.btnGetNoahProperties);
            this.Controls.Add(this.btnStartModule);
            this.Controls.Add(this.btnConnectAsMeasurement);
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.btnModuleRegister2Noah4AsMeassurement);
            this.Controls.Add(this.btnSetPatientFromIdent);
            this.Controls.Add(this.btnCheckNoah);
            this.Controls.Add(this.btnDeleteIdentification);
            this.Controls.Add(this.btnGetIDFromIdent);
            this.Controls.Add(this.btnPutIdentification);
            this.Controls.Add(this.btnSetPatientViaPatientManager);
            this.Controls.Add(this.btnMessageClear);
            this.Controls.Add(this.btnUnregisterFromNoah4);
            this.Controls.Add(this.btnConvertData);
            this.Controls.Add(this.messages);
            this.Controls.Add(this.btnConnec2Noah4);
            this.Controls.Add(this.btnIterateThroughClientObjects);
            this.Controls.Add(this.btnAddAction);
            this.Controls.Add(this.btnModuleRegister2Noah4AsFitting);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Noah4SampleMainForm";
            this.Text = "Noah 4 Sample Module";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Noah4SampleMainForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnModuleRegister2Noah4AsFitting;
        private System.Windows.Forms.Button btnAddAction;
        private System.Windows.Forms.Button btnIterateThroughClientObjects;
        private System.Windows.Forms.Button btnConnec2Noah4;
        private System.Windows.Forms.TextBox messages;
        private System.Windows.Forms.Button btnConvertData;
        private System.Windows.Forms.Button btnUnregisterFromNoah4;
        private System.Windows.Forms.Button btnMessageClear;
        private System.Windows.Forms.Button btnSetPatientViaPatientManager;
        private System.Windows.Forms.Button btnPutIdentification;
        private System.Windows.Forms.Button btnGetIDFromIdent;
        private System.Windows.Forms.Button btnDeleteIdentification;
        private System.Windows.Forms.Button btnCheckNoah;
        private System.Windows.Forms.Button btnSetPatientFromIdent;
        private System.Windows.Forms.Button btnModuleRegister2Noah4AsMeassurement;
        private System.Windows.Forms.Button btnDisconnect;
        private System.Windows.Forms.Button btnConnectAsMeasurement;
        private System.Windows.Forms.Button btnStartModule;
        private System.Windows.Forms.Button btnGetNoahProperties;
        private System.Windows.Forms.Button btnGetLaunchInfo;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Button btnAddActions;
        private System.Windows.Forms.Button btnAddFitAction;
        private System.Windows.Forms.Button btnSessionFilter;
        private System.Windows.Forms.Button btnJournalAction;
        private System.Windows.Forms.Button bntSetPatientData;
        private System.Windows.Forms.Button btnGetPatientData;
        private System.Windows.Forms.Button btnGetPatientSetupForCompanyModules;
        private System.Windows.Forms.Button btnGetPatientsSetup;
        private System.Windows.Forms.Button btnDisconnectAndLaunch;
        private System.Windows.Forms.Button btnViewjourAct;
        private System.Windows.Forms.CheckBox SwitchPatientDisconnectcheckBox;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btnUpdateValidationFiles;
    }
}
