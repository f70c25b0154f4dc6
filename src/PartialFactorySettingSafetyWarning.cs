/*
 * Confirmation dialog with OK and Cancel buttons and a text label. The static ShowModal fetches a
 * functions manager element at a fixed path and asks it to display the dialog under the name
 * "PartialFactorySettingSafetyWarning", passing the user data along. SetUserData can replace the
 * label text. Each button handler writes its choice as an int into the first slot of Result and
 * then closes the dialog. ShowModal reads that first returned value back as a ModalResult.
 */
using DD.FM.Architecture;
using GUILibraryInterfaces.DialogBox;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;

namespace ATV31TopologyPanel
{
    public class PartialFactorySettingSafetyWarning : PSDialogBoxGeneric
    {
        public enum ModalResult
        {
            mrCancel,
            mrOk,
            mrNone,
            mrError
        }
        const string cFunctionManagerBrickPath = "ATV31#FunctionModule#FunctionModule.DD.UserFunctions";

        public PartialFactorySettingSafetyWarning()
            : base()
        {
            InitializeComponent();
			 this.ShowTitleBar = true;
        }

        public override void BuildLayout(String context)
        {
            base.BuildLayout(context);
        }

        /// <summary>
        /// Returns mrNone when the manager element is absent or gives back no results, and mrError
        /// on any exception. For example, a returned boxed 1 unboxes to mrOk.
        /// </summary>
        public static ModalResult ShowModal(IKernel kernel, params object[] userData)
        {
            ModalResult res = ModalResult.mrNone;
            try
            {
                FunctionsManagerBrick lFunctionsManger = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(cFunctionManagerBrickPath);
                if (lFunctionsManger != null)
                {
                    object[] results = lFunctionsManger.DisplayComplexDialogBox("PartialFactorySettingSafetyWarning", userData);
                    if (results != null && results.Length != 0)
                    {
                        res = (ModalResult)results[0];
                    }
                }
            }
            catch (Exception)
            {
                res = ModalResult.mrError;
            }
            return res;
        }
        /// <summary>
        /// Function to set the user data
        /// </summary>
        /// <param name="userData">User data</param>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // The label changes only when the first item is a string list with exactly one entry.
            // An empty array or any other shape leaves the resource text in place.
            IList<string> l = userData.Length != 0 ? userData[0] as IList<string> : null;
            if (l != null && l.Count == 1)
            {
                confirmationLabel.Text = l[0];
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartialFactorySettingSafetyWarning));
            this.pictureBoxExclam = new System.Windows.Forms.PictureBox();
            this.confirmationLabel = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExclam)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxExclam
            // 
            this.pictureBoxExclam.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxExclam, "pictureBoxExclam");
            this.pictureBoxExclam.InitialImage = null;
            this.pictureBoxExclam.Name = "pictureBoxExclam";
            this.pictureBoxExclam.TabStop = false;
            // 
            // confirmationLabel
            // 
            this.confirmationLabel.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.confirmationLabel, "confirmationLabel");
            this.confirmationLabel.Name = "confirmationLabel";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PartialFactorySettingSafetyWarning
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pictureBoxExclam);
            this.Controls.Add(this.confirmationLabel);
            this.Name = "PartialFactorySettingSafetyWarning";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExclam)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox pictureBoxExclam;
        private System.Windows.Forms.Label confirmationLabel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ((object[])Result)[0] = (int)ModalResult.mrCancel;
            CloseDialogBox();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ((object[])Result)[0] = (int)ModalResult.mrOk;
            CloseDialogBox();
        }
    }
}
