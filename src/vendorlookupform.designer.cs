namespace DALROTIX {
    partial class VendorLookupForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.vendorLookup1 = new DALROTIX.VendorLookup();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            this.SuspendLayout();
            // 
            // sbarStatus
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // vendorLookup1
            // 
            this.vendorLookup1.AllowAllLookup = false;
            this.vendorLookup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vendorLookup1.Location = new System.Drawing.Point(0, 0);
            this.vendorLookup1.Name = "vendorLookup1";
            this.vendorLookup1.Size = new System.Drawing.Size(442, 276);
            this.vendorLookup1.TabIndex = 10;
            this.vendorLookup1.Changed += new DALROTIX.VendorLookup.ChangedEventHandler(this.vendorLookup1_Changed);
            // 
            // VendorLookupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(442, 302);
            this.Controls.Add(this.vendorLookup1);
            this.helpBaseForm.SetShowHelp(this, true);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "VendorLookupForm";
            this.Text = "Vendor Lookup";
            this.Load += new System.EventHandler(this.VendorLookupForm_Load);
            this.Controls.SetChildIndex(this.vendorLookup1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            this.ResumeLayout(false);

        }

        private VendorLookup vendorLookup1;


    }
}
