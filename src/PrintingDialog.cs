/*
 * Shows a print dialog for one order document (sales order, estimate or invoice, chosen by the
 * order type), an optional packing form and any purchase orders queued beforehand, then prints
 * them and can attach emails. On load, each layout combo gets "Standard" followed by the report
 * names listed by DALROTIXReportExpress, and every control is preset from the company parameters.
 * Print runs the main report first and keeps its PrintSet, which the packing and purchase-order
 * reports reuse. It then writes every choice back into the company parameters and saves them once.
 * Purchase orders come in through the static AddPOToPrint before the dialog prints; they sit in a
 * static list keyed by vendor name that all instances share, and the list is emptied after they
 * print.
 */
#region Using ***
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DALROTIX.Quick;
using System.Collections.Generic;
#endregion Using ***

namespace DALROTIX
{
    /// <summary>
    /// A dialog built on BaseDialogAdv; InitializeComponent also configures the inherited bar
    /// manager, error provider, status bar and help provider.
    /// </summary>
    public class PrintingDialog : BaseDialogAdv
    {
        #region InitializeComponent ***
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblMain;
        private DevExpress.XtraEditors.ComboBoxEdit comboMain;
        /// <summary>
        /// Copy count for the main document, capped at 99 in the designer, so the later cast to
        /// short cannot overflow.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinMain;
        private DevExpress.XtraEditors.ComboBoxEdit comboPack;
        private DevExpress.XtraEditors.SpinEdit spinPack;
        /// <summary>
        /// Items carry the values "Preview", "Select" and "Direct"; btnPrint_Click matches these
        /// exact strings and stores the raw value in DefaultPrintOption, so renaming an item
        /// changes the saved setting.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup rgPrinter;
        private DevExpress.XtraEditors.LabelControl lblMainCopies;
        private DevExpress.XtraEditors.LabelControl lblPack;
        private DevExpress.XtraEditors.LabelControl lblPackCopies;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinPurchase;
        private DevExpress.XtraEditors.ComboBoxEdit comboPurchase;
        private DevExpress.XtraEditors.GroupControl groupControlEmailMain;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtEmailBodyMain;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtEmailSubjectMain;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        /// <summary>
        /// Read-only; Load fills it from CustomerEmail and the main email uses it as the recipient.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtEmailToMain;
        private DevExpress.XtraEditors.CheckEdit chkEmailMain;
        private DevExpress.XtraEditors.GroupControl groupControlEmailPurchase;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtEmailBodyPurchase;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtEmailSubjectPurchase;
        private DevExpress.XtraEditors.CheckEdit chkEmailPurchase;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here; the base dialog disposes its own
            // parts.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMain = new DevExpress.XtraEditors.LabelControl();
            this.comboMain = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinMain = new DevExpress.XtraEditors.SpinEdit();
            this.comboPack = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinPack = new DevExpress.XtraEditors.SpinEdit();
            this.rgPrinter = new DevExpress.XtraEditors.RadioGroup();
            this.lblMainCopies = new DevExpress.XtraEditors.LabelControl();
            this.lblPack = new DevExpress.XtraEditors.LabelControl();
            this.lblPackCopies = new DevExpress.XtraEditors.LabelControl();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinPurchase = new DevExpress.XtraEditors.SpinEdit();
            this.comboPurchase = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupControlEmailMain = new DevExpress.XtraEditors.GroupControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtEmailBodyMain = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtEmailSubjectMain = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtEmailToMain = new DevExpress.XtraEditors.TextEdit();
            this.chkEmailMain = new DevExpress.XtraEditors.CheckEdit();
            this.groupControlEmailPurchase = new DevExpress.XtraEditors.GroupControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtEmailBodyPurchase = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtEmailSubjectPurchase = new DevExpress.XtraEditors.TextEdit();
            this.chkEmailPurchase = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboMain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboPack.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPack.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgPrinter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPurchase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboPurchase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlEmailMain)).BeginInit();
            this.groupControlEmailMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailBodyMain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailSubjectMain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailToMain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmailMain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlEmailPurchase)).BeginInit();
            this.groupControlEmailPurchase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailBodyPurchase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailSubjectPurchase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmailPurchase.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sbarStatus
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // lblMain
            // 
            this.lblMain.Appearance.Options.UseTextOptions = true;
            this.lblMain.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblMain.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblMain.Location = new System.Drawing.Point(11, 13);
            this.lblMain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lblMain.Name = "lblMain";
            this.lblMain.Size = new System.Drawing.Size(76, 13);
            this.lblMain.TabIndex = 4;
            this.lblMain.Text = "Main Form";
            // 
            // comboMain
            // 
            this.comboMain.Location = new System.Drawing.Point(93, 11);
            this.comboMain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboMain.MenuManager = this.BaseFormBarManager;
            this.comboMain.Name = "comboMain";
            this.comboMain.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboMain.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboMain.Size = new System.Drawing.Size(111, 20);
            this.comboMain.TabIndex = 8;
            // 
            // spinMain
            // 
            this.spinMain.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMain.Location = new System.Drawing.Point(298, 11);
            this.spinMain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.spinMain.MenuManager = this.BaseFormBarManager;
            this.spinMain.Name = "spinMain";
            this.spinMain.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMain.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.spinMain.Size = new System.Drawing.Size(86, 20);
            this.spinMain.TabIndex = 9;
            // 
            // comboPack
            // 
            this.comboPack.Location = new System.Drawing.Point(93, 39);
            this.comboPack.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboPack.MenuManager = this.BaseFormBarManager;
            this.comboPack.Name = "comboPack";
            this.comboPack.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboPack.Size = new System.Drawing.Size(111, 20);
            this.comboPack.TabIndex = 10;
            // 
            // spinPack
            // 
            this.spinPack.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinPack.Location = new System.Drawing.Point(298, 39);
            this.spinPack.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.spinPack.MenuManager = this.BaseFormBarManager;
            this.spinPack.Name = "spinPack";
            this.spinPack.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinPack.Size = new System.Drawing.Size(86, 20);
            this.spinPack.TabIndex = 11;
            // 
            // rgPrinter
            // 
            this.rgPrinter.Location = new System.Drawing.Point(411, 13);
            this.rgPrinter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rgPrinter.MenuManager = this.BaseFormBarManager;
            this.rgPrinter.Name = "rgPrinter";
            this.rgPrinter.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Preview", "Print Preview"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Select", "Print"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Direct", "Quick Print")});
            this.rgPrinter.Size = new System.Drawing.Size(111, 78);
            this.rgPrinter.TabIndex = 12;
            // 
            // lblMainCopies
            // 
            this.lblMainCopies.Appearance.Options.UseTextOptions = true;
            this.lblMainCopies.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblMainCopies.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblMainCopies.Location = new System.Drawing.Point(217, 13);
            this.lblMainCopies.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lblMainCopies.Name = "lblMainCopies";
            this.lblMainCopies.Size = new System.Drawing.Size(76, 13);
            this.lblMainCopies.TabIndex = 14;
            this.lblMainCopies.Text = "# copies";
            // 
            // lblPack
            // 
            this.lblPack.Appearance.Options.UseTextOptions = true;
            this.lblPack.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblPack.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblPack.Location = new System.Drawing.Point(11, 41);
            this.lblPack.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lblPack.Name = "lblPack";
            this.lblPack.Size = new System.Drawing.Size(76, 13);
            this.lblPack.TabIndex = 15;
            this.lblPack.Text = "Pack Form";
            // 
            // lblPackCopies
            // 
            this.lblPackCopies.Appearance.Options.UseTextOptions = true;
            this.lblPackCopies.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblPackCopies.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblPackCopies.Location = new System.Drawing.Point(217, 42);
            this.lblPackCopies.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lblPackCopies.Name = "lblPackCopies";
            this.lblPackCopies.Size = new System.Drawing.Size(76, 13);
            this.lblPackCopies.TabIndex = 16;
            this.lblPackCopies.Text = "# copies";
            // 
            // btnPrint
            // 
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnPrint.Location = new System.Drawing.Point(93, 106);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(64, 19);
            this.btnPrint.TabIndex = 17;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(185, 106);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(64, 19);
            this.btnClose.TabIndex = 18;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(217, 72);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(76, 13);
            this.labelControl1.TabIndex = 22;
            this.labelControl1.Text = "# copies";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(11, 72);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(76, 13);
            this.labelControl2.TabIndex = 21;
            this.labelControl2.Text = "Purchase Form";
            // 
            // spinPurchase
            // 
            this.spinPurchase.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinPurchase.Location = new System.Drawing.Point(298, 69);
            this.spinPurchase.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.spinPurchase.MenuManager = this.BaseFormBarManager;
            this.spinPurchase.Name = "spinPurchase";
            this.spinPurchase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinPurchase.Size = new System.Drawing.Size(86, 20);
            this.spinPurchase.TabIndex = 20;
            // 
            // comboPurchase
            // 
            this.comboPurchase.Location = new System.Drawing.Point(93, 69);
            this.comboPurchase.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboPurchase.MenuManager = this.BaseFormBarManager;
            this.comboPurchase.Name = "comboPurchase";
            this.comboPurchase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboPurchase.Size = new System.Drawing.Size(111, 20);
            this.comboPurchase.TabIndex = 19;
            // 
            // groupControlEmailMain
            // 
            this.groupControlEmailMain.Controls.Add(this.labelControl5);
            this.groupControlEmailMain.Controls.Add(this.txtEmailBodyMain);
            this.groupControlEmailMain.Controls.Add(this.labelControl4);
            this.groupControlEmailMain.Controls.Add(this.txtEmailSubjectMain);
            this.groupControlEmailMain.Controls.Add(this.labelControl3);
            this.groupControlEmailMain.Controls.Add(this.txtEmailToMain);
            this.groupControlEmailMain.Controls.Add(this.chkEmailMain);
            this.groupControlEmailMain.Enabled = false;
            this.groupControlEmailMain.Location = new System.Drawing.Point(12, 130);
            this.groupControlEmailMain.Name = "groupControlEmailMain";
            this.groupControlEmailMain.Size = new System.Drawing.Size(274, 133);
            this.groupControlEmailMain.TabIndex = 23;
            this.groupControlEmailMain.Text = "Main Form Email Options";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl5.Location = new System.Drawing.Point(21, 104);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(28, 13);
            this.labelControl5.TabIndex = 8;
            this.labelControl5.Text = "Body:";
            // 
            // txtEmailBodyMain
            // 
            this.txtEmailBodyMain.Location = new System.Drawing.Point(55, 101);
            this.txtEmailBodyMain.MenuManager = this.BaseFormBarManager;
            this.txtEmailBodyMain.Name = "txtEmailBodyMain";
            this.txtEmailBodyMain.Size = new System.Drawing.Size(192, 20);
            this.txtEmailBodyMain.TabIndex = 7;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.Location = new System.Drawing.Point(9, 78);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(40, 13);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "Subject:";
            // 
            // txtEmailSubjectMain
            // 
            this.txtEmailSubjectMain.Location = new System.Drawing.Point(55, 75);
            this.txtEmailSubjectMain.MenuManager = this.BaseFormBarManager;
            this.txtEmailSubjectMain.Name = "txtEmailSubjectMain";
            this.txtEmailSubjectMain.Size = new System.Drawing.Size(192, 20);
            this.txtEmailSubjectMain.TabIndex = 5;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl3.Location = new System.Drawing.Point(33, 52);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(16, 13);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "To:";
            // 
            // txtEmailToMain
            // 
            this.txtEmailToMain.Location = new System.Drawing.Point(55, 49);
            this.txtEmailToMain.MenuManager = this.BaseFormBarManager;
            this.txtEmailToMain.Name = "txtEmailToMain";
            this.txtEmailToMain.Properties.ReadOnly = true;
            this.txtEmailToMain.Size = new System.Drawing.Size(192, 20);
            this.txtEmailToMain.TabIndex = 3;
            // 
            // chkEmailMain
            // 
            this.chkEmailMain.Location = new System.Drawing.Point(40, 25);
            this.chkEmailMain.MenuManager = this.BaseFormBarManager;
            this.chkEmailMain.Name = "chkEmailMain";
            this.chkEmailMain.Properties.Caption = "Send Email";
            this.chkEmailMain.Size = new System.Drawing.Size(75, 18);
            this.chkEmailMain.TabIndex = 0;
            // 
            // groupControlEmailPurchase
            // 
            this.groupControlEmailPurchase.Controls.Add(this.labelControl6);
            this.groupControlEmailPurchase.Controls.Add(this.txtEmailBodyPurchase);
            this.groupControlEmailPurchase.Controls.Add(this.labelControl7);
            this.groupControlEmailPurchase.Controls.Add(this.txtEmailSubjectPurchase);
            this.groupControlEmailPurchase.Controls.Add(this.chkEmailPurchase);
            this.groupControlEmailPurchase.Enabled = false;
            this.groupControlEmailPurchase.Location = new System.Drawing.Point(290, 130);
            this.groupControlEmailPurchase.Name = "groupControlEmailPurchase";
            this.groupControlEmailPurchase.Size = new System.Drawing.Size(274, 133);
            this.groupControlEmailPurchase.TabIndex = 24;
            this.groupControlEmailPurchase.Text = "Purchase Form Email Options";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl6.Location = new System.Drawing.Point(21, 104);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(28, 13);
            this.labelControl6.TabIndex = 8;
            this.labelControl6.Text = "Body:";
            // 
            // txtEmailBodyPurchase
            // 
            this.txtEmailBodyPurchase.Location = new System.Drawing.Point(55, 101);
            this.txtEmailBodyPurchase.MenuManager = this.BaseFormBarManager;
            this.txtEmailBodyPurchase.Name = "txtEmailBodyPurchase";
            this.txtEmailBodyPurchase.Size = new System.Drawing.Size(192, 20);
            this.txtEmailBodyPurchase.TabIndex = 7;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Options.UseTextOptions = true;
            this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl7.Location = new System.Drawing.Point(9, 78);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(40, 13);
            this.labelControl7.TabIndex = 6;
            this.labelControl7.Text = "Subject:";
            // 
            // txtEmailSubjectPurchase
            // 
            this.txtEmailSubjectPurchase.Location = new System.Drawing.Point(55, 75);
            this.txtEmailSubjectPurchase.MenuManager = this.BaseFormBarManager;
            this.txtEmailSubjectPurchase.Name = "txtEmailSubjectPurchase";
            this.txtEmailSubjectPurchase.Size = new System.Drawing.Size(192, 20);
            this.txtEmailSubjectPurchase.TabIndex = 5;
            // 
            // chkEmailPurchase
            // 
            this.chkEmailPurchase.Location = new System.Drawing.Point(40, 25);
            this.chkEmailPurchase.MenuManager = this.BaseFormBarManager;
            this.chkEmailPurchase.Name = "chkEmailPurchase";
            this.chkEmailPurchase.Properties.Caption = "Send Email";
            this.chkEmailPurchase.Size = new System.Drawing.Size(75, 18);
            this.chkEmailPurchase.TabIndex = 0;
            // 
            // PrintingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(576, 296);
            this.Controls.Add(this.groupControlEmailPurchase);
            this.Controls.Add(this.groupControlEmailMain);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.spinPurchase);
            this.Controls.Add(this.comboPurchase);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.lblPackCopies);
            this.Controls.Add(this.lblPack);
            this.Controls.Add(this.lblMainCopies);
            this.Controls.Add(this.rgPrinter);
            this.Controls.Add(this.spinPack);
            this.Controls.Add(this.comboPack);
            this.Controls.Add(this.spinMain);
            this.Controls.Add(this.comboMain);
            this.Controls.Add(this.lblMain);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "PrintingDialog";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Load += new System.EventHandler(this.PrintingDialog_Load);
            this.Controls.SetChildIndex(this.lblMain, 0);
            this.Controls.SetChildIndex(this.comboMain, 0);
            this.Controls.SetChildIndex(this.spinMain, 0);
            this.Controls.SetChildIndex(this.comboPack, 0);
            this.Controls.SetChildIndex(this.spinPack, 0);
            this.Controls.SetChildIndex(this.rgPrinter, 0);
            this.Controls.SetChildIndex(this.lblMainCopies, 0);
            this.Controls.SetChildIndex(this.lblPack, 0);
            this.Controls.SetChildIndex(this.lblPackCopies, 0);
            this.Controls.SetChildIndex(this.btnPrint, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.comboPurchase, 0);
            this.Controls.SetChildIndex(this.spinPurchase, 0);
            this.Controls.SetChildIndex(this.labelControl2, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.groupControlEmailMain, 0);
            this.Controls.SetChildIndex(this.groupControlEmailPurchase, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboMain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboPack.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPack.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgPrinter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPurchase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboPurchase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlEmailMain)).EndInit();
            this.groupControlEmailMain.ResumeLayout(false);
            this.groupControlEmailMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailBodyMain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailSubjectMain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailToMain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmailMain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlEmailPurchase)).EndInit();
            this.groupControlEmailPurchase.ResumeLayout(false);
            this.groupControlEmailPurchase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailBodyPurchase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailSubjectPurchase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmailPurchase.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        #endregion InitializeComponent ***

        #region Vars ***
        /// <summary>
        /// Company Parameters
        /// </summary>
        private TalvoRoParm companyParm;

        /// <summary>
        /// Points at whichever company parameter holds the main layout for the current order type
        /// (sales order, estimate or invoice), so writing its Value in Print updates that
        /// parameter.
        /// </summary>
        private ParmletValue mainForm;
        /// <summary>
        /// Counterpart of mainForm for the copy count, chosen by the same switch in Load.
        /// </summary>
        private ParmletValue mainCount;

        /// <summary>
        /// Order data to print
        /// </summary>
        private dtaOrder dataToPrint;

        /// <summary>
        /// Type of Order
        /// </summary>
        private enObjectType typeOfOrder;

        /// <summary>
        /// ListOfPO - To Send by email 
        /// It'll be cleared after the purchase orders are printed
        /// </summary>
        private static SortedList<String, PurchaseOrder>
            ListOfPO = null;

        /// <summary>
        /// Form Order Feature of current form
        /// </summary>
        private OrderFeature FormOrderFeature;
        #endregion Vars ***

        #region Constructor ***
        /// <summary>
        /// Builds only the controls; the company parameters, order data and order type stay unset,
        /// and Load and Print both read them.
        /// </summary>
        private PrintingDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor - Set parameters
        /// </summary>
        /// <param name="inParm">Company Parameters</param>
        public PrintingDialog(TalvoRoParm inParm, OrderFeature inOrderFeature,
            dtaOrder inData, enObjectType inTypeOfOrder)
        {
            // Stores references only; nothing is read from them until the Load event fires on
            // showing.
            InitializeComponent();

            companyParm = inParm;

            dataToPrint = inData;

            typeOfOrder = inTypeOfOrder;

            // Local Instance of current form
            FormOrderFeature = inOrderFeature;
        }
        #endregion Constructor ***

        /// <summary>
        /// Must be set before the dialog is shown, because Load copies it into the read-only To
        /// box; Print also sends the main email only when this value is not blank.
        /// </summary>
        public String CustomerEmail { get; set; }

        #region PrintingDialog_Load ***
        private void PrintingDialog_Load(object sender, System.EventArgs e)
        {
            // Used here only to list the available report names; rptList may come back null or
            // empty, and each combo then holds just "Standard".
            DALROTIXReportExpress report;
            string[] rptList;

            report   = new DALROTIXReportExpress(companyParm.Prefix, companyParm);
            report.List(out rptList, null);

            switch (typeOfOrder)
            {
                // Any order type other than Order or Estimate falls through to the invoice
                // parameters and captions.
                case enObjectType.Order:
                    this.Text = "Print Sales Order";
                    this.lblMain.Text = "Sales Order";
                    mainForm = companyParm.printingSalesOrderForm;
                    mainCount = companyParm.copiesSalesOrderForm;
                    break;

                case enObjectType.Estimate:
                    this.Text = "Print Estimate";
                    this.lblMain.Text = "Estimate";
                    mainForm = companyParm.printingEstimateForm;
                    mainCount = companyParm.copiesEstimateForm;
                    break;

                default:
                    this.Text = "Print Invoice";
                    this.lblMain.Text = "Invoice";
                    mainForm = companyParm.printingInvoiceForm;
                    mainCount = companyParm.copiesInvoiceForm;
                    break;
            }

            // "Standard" is always the first entry; Print maps it to the built-in rptOrder layout
            // instead of a named report.
            comboMain.Properties.Items.Add("Standard");
            if (rptList != null && rptList.Length > 0)
            {
                comboMain.Properties.Items.AddRange(rptList);
            }
            // When the parameter is disabled, the combo stays empty; Print treats a null EditValue
            // as "Standard".
            if (mainForm.Enabled)
            {
                comboMain.EditValue = mainForm.ParmValue;
            }
            if (mainCount.Enabled)
            {
                spinMain.EditValue = mainCount.ParmValue;
            }
            else
            {
                // With no stored count the main document defaults to 1 copy, while packing and
                // purchase default to 0 and print nothing unless the user raises them.
                spinMain.EditValue = 1;
            }

			comboPack.Properties.Items.Add("Standard");
            if (rptList != null && rptList.Length > 0)
            {
                comboPack.Properties.Items.AddRange(rptList);
            }
            if (companyParm.printingPackingForm.Enabled)
            {
                comboPack.EditValue = companyParm.printingPackingForm.ParmValue;
            }
            if (companyParm.copiesPackingForm.Enabled)
            {
                spinPack.EditValue = companyParm.copiesPackingForm.ParmValue;
            }
            else
            {
                spinPack.EditValue = 0;
            }

            comboPurchase.Properties.Items.Add("Standard");
            if (rptList != null && rptList.Length > 0)
            {
                comboPurchase.Properties.Items.AddRange(rptList);
            }
            if (companyParm.printingPurchaseForm.Enabled)
            {
                comboPurchase.EditValue = companyParm.printingPurchaseForm.ParmValue;
            }
            if (companyParm.copiesPurchaseForm.Enabled)
            {
                spinPurchase.EditValue = companyParm.copiesPurchaseForm.ParmValue;
            }
            else
            {
                spinPurchase.EditValue = 0;
            }

            // Without a saved option no radio item is selected, and Print then falls back to
            // Preview.
            if (companyParm.DefaultPrintOption.Enabled)
            {
                rgPrinter.EditValue = companyParm.DefaultPrintOption.ParmValue;
            }

            // The email groups start disabled in the designer and open only when SMTP or MAPI is
            // configured; otherwise both checkboxes stay unchecked and Print attaches no email.
            if (companyParm.EmailSMTP.Enabled || companyParm.EmailMAPI.Enabled)
            {
                // Chained assignment: both checkboxes become checked, then both groups become
                // enabled.
                this.chkEmailMain.Checked =
                this.chkEmailPurchase.Checked = true;
                this.groupControlEmailMain.Enabled =
                    this.groupControlEmailPurchase.Enabled = true;

                this.txtEmailBodyMain.Text =
                    companyParm.EmailBodyMain.ParmValue;
                this.txtEmailSubjectMain.Text =
                    companyParm.EmailSubjectMain.ParmValue;
                this.txtEmailToMain.Text =
                    CustomerEmail;

                this.txtEmailBodyPurchase.Text =
                    companyParm.EmailBodyPurchase.ParmValue;
                this.txtEmailSubjectPurchase.Text =
                    companyParm.EmailSubjectPurchase.ParmValue;
            }
        }
        #endregion PrintingDialog_Load ***

        #region btnPrint_Click ***
        /// <summary>
        /// The button's DialogResult is OK and the handler ends with Close; every parameter written
        /// below is persisted by the single Save call near the end.
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            int numberOfCopies;

            DALROTIXReportExpress report;

            enReportPrint  printOption;
            PrinterSettings printSet = null;

            email emailGlobal, emailMapi;
            Boolean sendEmailOption = false;

            // Print option
            if (((string)rgPrinter.EditValue) == "Direct")
            {
                // Any EditValue other than "Direct" or "Select", including null when nothing was
                // selected, maps to Preview.
                printOption = enReportPrint.Direct;
            }
            else if (((string)rgPrinter.EditValue) == "Select")
            {
                printOption = enReportPrint.Select;
            }
            else
            {
                printOption = enReportPrint.Preview;
            }
            // Save Print Option
            companyParm.DefaultPrintOption.Value = (string)rgPrinter.EditValue;

            // Order Print sub-form
            String subForm;
            // An empty combo, for example when the stored layout parameter was disabled, is
            // treated as the built-in "Standard" layout.
            if (comboMain.EditValue == null)
            {
                subForm = "Standard";
            }
            else
            {
                subForm = (string)comboMain.EditValue;
            }
            // Read before the branch so that both the printing decision and the saved copy count
            // use the same number.
            numberOfCopies = System.Convert.ToInt32(spinMain.EditValue);
            if (subForm == "Standard")
            {
                // The built-in layout is given mainForm.ParmValue, the stored layout name,
                // together with a fresh rptOrder instance; a named layout is looked up by its name
                // alone.
                rptOrder standardReport = new rptOrder();
                report = new DALROTIXReportExpress(companyParm.Prefix,
                    mainForm.ParmValue, companyParm, standardReport);
            }
            else
            {
                report = new DALROTIXReportExpress(companyParm.Prefix, subForm, companyParm);
            }
            // Company details are loaded for the current session before any Print call that uses
            // them.
            report.GetCompanyInfo(this.companyParm.CurrentSession);
            report.NumberOfCopies = (short)numberOfCopies;

            // Customer Email
            if (this.chkEmailMain.Checked &&
                !DALROTIXConvert.IsBlank(this.CustomerEmail))
            {
                // Outlook Email
                if (companyParm.EmailMAPI.Enabled)
                {
                    // MAPI and SMTP can both be enabled, and each then gets its own email object
                    // built from the same texts; only the SMTP one also carries the server and BCC
                    // address. Either one marks the main report for email.
                    emailMapi = new email();
                    emailMapi.AttachmentName = "Order.pdf";
                    emailMapi.FromAddress = companyParm.EmailFromAddress.ParmValue;
                    emailMapi.FromName = companyParm.EmailFromName.ParmValue;
                    emailMapi.ToAddress = this.txtEmailToMain.Text;
                    emailMapi.Subject = this.txtEmailSubjectMain.Text;
                    emailMapi.Body = this.txtEmailBodyMain.Text;
                    report.emailMapi = emailMapi;
                    sendEmailOption = true;
                }
                // Global Email
                if (companyParm.EmailSMTP.Enabled)
                {
                    emailGlobal = new email();
                    emailGlobal.AttachmentName = "Order.pdf";
                    emailGlobal.FromAddress = companyParm.EmailFromAddress.ParmValue;
                    emailGlobal.FromName = companyParm.EmailFromName.ParmValue;
                    emailGlobal.ToAddress = this.txtEmailToMain.Text;
                    emailGlobal.Subject = this.txtEmailSubjectMain.Text;
                    emailGlobal.Body = this.txtEmailBodyMain.Text;
                    emailGlobal.SmtpServer = companyParm.EmailSMTPServer.Value;
                    emailGlobal.BCCAddress = companyParm.EmailBCCAddress.Value;
                    report.emailSMTP = emailGlobal;
                    sendEmailOption = true;
                }
            }

            // With zero copies the main report is still run, in Email mode, when either email is
            // set up for it.
            if (numberOfCopies > 0)
            {
                // Example: copies 0 with email set up runs once in Email mode; copies 0 without
                // email runs nothing, yet the layout and count are still saved below.
                report.Print(this.dataToPrint, printOption);
            }
            else if (sendEmailOption)
            {
                // Buffer the printout for emailing
                report.Print(this.dataToPrint, enReportPrint.Email);
            }
            // Kept so the packing and purchase-order reports are handed the same printer settings
            // the main report ended with.
            printSet = report.PrintSet;

            // Saved even when nothing was printed, so the dialog reopens with the same choices.
            mainForm.Value = subForm;
            mainCount.Value = numberOfCopies.ToString();

            if (comboPack.EditValue == null)
            {
                subForm = "Standard";
            }
            else
            {
                subForm = (string)comboPack.EditValue;
            }
            numberOfCopies = System.Convert.ToInt32(spinPack.EditValue);
            // The packing form never takes part in email, so a zero count skips it entirely; its
            // layout and count are saved either way.
            if (numberOfCopies > 0)
            {
                if (subForm == "Standard")
                {
                    rptOrder standardReport = new rptOrder();
                    report = new DALROTIXReportExpress(companyParm.Prefix,
                        mainForm.ParmValue, companyParm, standardReport);
                }
                else
                {
                    report = new DALROTIXReportExpress(companyParm.Prefix, subForm, this.companyParm);
                }
                report.GetCompanyInfo(this.companyParm.CurrentSession);
                report.PrintSet = printSet;

                // In Preview mode the packing report is run without setting NumberOfCopies.
                if (printOption == enReportPrint.Preview)
                {
                    report.Print(this.dataToPrint, printOption);
                }
                else
                {
                    report.PrintSet = printSet;
                    report.NumberOfCopies = (short)numberOfCopies;
                    report.Print(this.dataToPrint, printOption);
                }
            }
            companyParm.printingPackingForm.Value = subForm;
            companyParm.copiesPackingForm.Value = numberOfCopies.ToString();

            if (comboPurchase.EditValue == null)
            {
                subForm = "Standard";
            }
            else
            {
                subForm = (string)comboPurchase.EditValue;
            }
            numberOfCopies = System.Convert.ToInt32(spinPurchase.EditValue);
            // This whole section, including saving the purchase layout and count, runs only when
            // purchase orders are queued; with none, those parameters keep their previous values.
            if (ListOfPO != null && ListOfPO.Count > 0)
            {
                if (subForm == "Standard")
                {
                    rptOrder standardReport = new rptOrder();
                    report = new DALROTIXReportExpress(companyParm.Prefix,
                        mainForm.ParmValue, companyParm, standardReport);
                }
                else
                {
                    report = new DALROTIXReportExpress(companyParm.Prefix, subForm, this.companyParm);
                }
                report.GetCompanyInfo(this.companyParm.CurrentSession);
                report.PrintSet = printSet;

                // Running 1-based sequence number passed to OrderPrint.AddOrder through the
                // pre-increment; the first vendor gets 1.
                int i = 0;
                dtaOrder purchaseData;

                // Iterates in the sorted list's key order, so purchase orders print sorted by
                // vendor name, and one report object is reused for all of them.
                foreach (KeyValuePair<String, PurchaseOrder> item in ListOfPO)
                {
                    // Convert Order of purchase to dtaOrder
                    purchaseData = new dtaOrder();
                    // Each purchase order is converted into a fresh dtaOrder, so data from one
                    // vendor never mixes with the next.
                    OrderPrint.AddOrder(purchaseData, item.Value, ++i, FormOrderFeature);

                    // Default no email
                    sendEmailOption = false;
                    // Cleared on every pass because the report object is shared; without this, a
                    // vendor with no email address would get the previous vendor's email settings.
                    report.emailMapi = report.emailSMTP = null;
                    // Setup emails
                    if (this.chkEmailPurchase.Checked &&
                        !DALROTIXConvert.IsBlank(item.Value.VendorEmail))
                    {
                        // Outlook Email
                        if (companyParm.EmailMAPI.Enabled)
                        {
                            // The recipient is the vendor's own address, while the subject and
                            // body are the same for every vendor.
                            emailMapi = new email();
                            emailMapi.AttachmentName = "Order.pdf";
                            emailMapi.FromAddress = companyParm.EmailFromAddress.ParmValue;
                            emailMapi.FromName = companyParm.EmailFromName.ParmValue;
                            emailMapi.ToAddress = item.Value.VendorEmail;
                            emailMapi.Subject = this.txtEmailSubjectPurchase.Text;
                            emailMapi.Body = this.txtEmailBodyPurchase.Text;
                            report.emailMapi = emailMapi;
                        }

                        // Global Email
                        if (companyParm.EmailSMTP.Enabled)
                        {
                            emailGlobal = new email();
                            emailGlobal.AttachmentName = "Order.pdf";
                            emailGlobal.FromAddress = companyParm.EmailFromAddress.ParmValue;
                            emailGlobal.FromName = companyParm.EmailFromName.ParmValue;
                            emailGlobal.ToAddress = item.Value.VendorEmail;
                            emailGlobal.Subject = this.txtEmailSubjectPurchase.Text;
                            emailGlobal.Body = this.txtEmailBodyPurchase.Text;
                            emailGlobal.SmtpServer = companyParm.EmailSMTPServer.Value;
                            emailGlobal.BCCAddress = companyParm.EmailBCCAddress.Value;
                            report.emailSMTP = emailGlobal;
                            sendEmailOption = true;
                        }
                    }
                    
                    // With zero copies each purchase order is still run, in Email mode; with one
                    // or more, it is printed in the chosen mode.
                    if (printOption == enReportPrint.Preview)
                    {
                        if (numberOfCopies > 0)
                        {
                            report.Print(purchaseData, printOption);
                        }
                        else
                        {
                            // Buffer the print out for email
                            report.Print(purchaseData, enReportPrint.Email);
                        }
                    }
                    else
                    {
                        report.PrintSet = printSet;
                        report.NumberOfCopies = (short)numberOfCopies;
                        if (numberOfCopies > 0)
                        {
                            report.Print(purchaseData, printOption);
                        }
                        else
                        {
                            // Buffer the print out for email
                            report.Print(purchaseData, enReportPrint.Email);
                        }
                    }
                }
                companyParm.printingPurchaseForm.Value = subForm;
                companyParm.copiesPurchaseForm.Value = numberOfCopies.ToString();
                // Empties the shared queue so the same purchase orders are not printed again the
                // next time the dialog opens.
                ClearPOToPrint();
            }

            // Save Email instructions
            companyParm.EmailSubjectMain.Value = this.txtEmailSubjectMain.Text;
            // The email texts are stored whether or not any email went out.
            companyParm.EmailSubjectPurchase.Value = this.txtEmailSubjectPurchase.Text;
            companyParm.EmailBodyMain.Value = this.txtEmailBodyMain.Text;
            companyParm.EmailBodyPurchase.Value = this.txtEmailBodyPurchase.Text;
            // Persists every Value assigned above in one call: print option, layouts, copy counts
            // and email texts.
            companyParm.Save();

            // Finished close the dialog
            this.Close();
        }
        #endregion btnPrint_Click ***

        #region btnClose_Click ***
        /// <summary>
        /// The button's DialogResult is Cancel, and nothing is saved on this path.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion btnClose_Click ***

        #region List of PO to Print ***
        /// <summary>
        /// Replaces the queue with an empty list instead of null, so later AddPOToPrint calls and
        /// the Count check in Print both work on it.
        /// </summary>
        public static void ClearPOToPrint()
        {
            PrintingDialog.ListOfPO = new SortedList<String, PurchaseOrder>();
        }

        /// <summary>
        /// Queues a purchase order under its vendor name; the queue is static, so it can be filled
        /// before any dialog exists.
        /// </summary>
        public static void AddPOToPrint(PurchaseOrder inOrder)
        {
            // The list is created lazily because the static field starts as null.
            if (PrintingDialog.ListOfPO == null)
            {
                PrintingDialog.ListOfPO =
                    new SortedList<String, PurchaseOrder>();
            }
            try
            {
                // SortedList.Add throws on a duplicate key, so a second purchase order for the
                // same vendor name is not queued; the first one stays and the error is only
                // logged.
                PrintingDialog.ListOfPO.Add(inOrder.VendorName, inOrder);
            }
            catch (Exception ex)
            {
                // Logging replaces the exception, so callers are not told that the order was left
                // out.
                DALROTIXInfo.CurrentLogger.logError(String.Format("AddPOToPrint ({0}): {1}",
                    inOrder.VendorName, ex.Message));
            }
        }
        #endregion List of PO to Print ***
    }
}
