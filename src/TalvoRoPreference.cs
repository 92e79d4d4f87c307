/*
 * Shows the TalvoRoParm settings in a vertical property grid on the Preferences base dialog and
 * writes edits back. The constructor builds the grid, fills the freight-item list from the item
 * dataset, and subscribes to that dataset's refresh event; Dispose ends the subscription. When the
 * form loads, TalvoRoPreference_Load copies each stored setting into a grid row and fills the pick
 * lists from the session's templates, receivable accounts and item custom-field names. PrefClose
 * reads the rows back into localParm in a fixed order and stops at the first check that fails.
 * Settings written before that check stay written.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.XtraVerticalGrid;

using DALROTIX.Quick;

namespace DALROTIX {
//______________________________________________________________________________

public class TalvoRoPreference : Preferences {
	/// <summary>
	/// Designer component container; Dispose disposes it only when the designer created one.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Editor rows hold one value each in Properties.Value. Load fills that value and PrefClose
    /// reads it back. Rows listed under catGeneral in InitializeComponent appear in that order in
    /// the General category.
    /// </summary>
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowTemplateEst;
    /// <summary>
    /// Template combos turn off text editing, so the user can only pick a name that Load added from
    /// the session's template list for that type.
    /// </summary>
    private RepositoryItemComboBox comboTemplateEst;
    /// <summary>
    /// Collapsed category holding the seven custom-customer rows. It sits inside catGeneral, not at
    /// the grid's top level.
    /// </summary>
    private DevExpress.XtraVerticalGrid.Rows.CategoryRow catCustomFields;
    private DevExpress.XtraVerticalGrid.Rows.CategoryRow catCustom;
    /// <summary>
    /// The feature categories are collapsed children of catCustom, which is added to the grid next
    /// to catEmail.
    /// </summary>
    private DevExpress.XtraVerticalGrid.Rows.CategoryRow catFENSANOR;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowFENSANOR;
    /// <summary>
    /// One check editor shared by every on/off row, including the email, feature, printing and
    /// pricing switches. Each of those rows must hold a bool, because PrefClose unboxes it
    /// directly.
    /// </summary>
    private RepositoryItemCheckEdit chkEnable;
    /// <summary>
    /// Multi-editor row with three cells addressed by FieldName: "Field" (read-only text), "RO" and
    /// "Chk". Load and PrefClose index PropertiesCollection by these three names, so renaming a
    /// FieldName breaks both.
    /// </summary>
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow edrowCustomCustomer001;
    /// <summary>
    /// Shared check editor for the "RO" and "Chk" cells of all seven custom-customer rows.
    /// </summary>
    private RepositoryItemCheckEdit CheckEditCustom;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow edrowCustomCustomer002;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow edrowCustomCustomer003;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow edrowCustomCustomer004;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow edrowCustomCustomer005;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow edrowCustomCustomer006;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow edrowCustomCustomer007;
    private DevExpress.XtraVerticalGrid.Rows.CategoryRow catBravedexGlass;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowBravedexGlass;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowTemplateSales;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowTemplateInv;
    private RepositoryItemComboBox comboTemplateSales;
    private RepositoryItemComboBox comboTemplateInv;
    /// <summary>
    /// The custom-field combos leave TextEditStyle at its default, so they accept typed text as
    /// well as list picks. PrefFieldSetting decides later whether the typed value is accepted.
    /// </summary>
    private RepositoryItemComboBox comboBravedexQty;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowBravedexQty;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowBravedexSqFt;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowBravedexPrice;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowBravedexPriceExentsion;
    private RepositoryItemComboBox comboBravedexSqFt;
    private RepositoryItemComboBox comboBravedexPrice;
    private RepositoryItemComboBox comboBravedexExtension;
    private RepositoryItemComboBox comboBravedexDiscount;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowBravedexDiscount;
    private RepositoryItemComboBox comboAccountReceivable;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowAccountReceivable;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowQtyBreak;
    private DevExpress.XtraVerticalGrid.Rows.CategoryRow catWelriZa;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowWelriZa;
    private RepositoryItemComboBox comboBuzzPerLb;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowBuzzPerLb;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowQtyBreakClass;
    private RepositoryItemComboBox comboCustomItem;
    /// <summary>
    /// Check row whose child row edrowPriceRoundingPrecision is shown collapsed under it.
    /// </summary>
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowPriceRoundingEnabled;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowPriceRoundingPrecision;
    /// <summary>
    /// Whole-number spin editor with MaxValue 5 and text typing turned off. It matches the 0 to 5
    /// range that Load enforces on the stored precision.
    /// </summary>
    private RepositoryItemSpinEdit spinPriceRounding;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowPriceUpdateEnable;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowPickCustom;
    private RepositoryItemComboBox comboPickCustom;
    /// <summary>
    /// Password row. Its button editor hides the text box, and a click opens password maintenance
    /// instead of editing a value.
    /// </summary>
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowPW;
    private RepositoryItemButtonEdit repositoryItemButtonEditPW;
    /// <summary>
    /// Freight item row. Its combo is rebuilt by ItemRefreshing each time the item dataset
    /// refreshes.
    /// </summary>
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowFreightItem;
    private RepositoryItemComboBox comboFreightItem;

	/// <summary>
	/// Typed reference to the parameter object also handed to the base constructor. Load reads from
	/// it and PrefClose writes into it.
	/// </summary>
	private TalvoRoParm localParm;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowExtendedWeight;
    private RepositoryItemComboBox comboWeightCustom;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowLookupIncludeCost;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowLookupHorizon;
    /// <summary>
    /// Spin editor limited to 1 through 99 for the lookup horizon, with text typing turned off.
    /// </summary>
    private RepositoryItemSpinEdit SpinEditLookupHorizon;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowAlternatePrinting;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowAlternateFind;
    /// <summary>
    /// Cell definitions for the custom-customer rows, grouped as properties1/2/15 for row 001,
    /// 3/4/16 for 002, and so on up to 13/14/21 for 007. The numbers 1 to 14 alternate between
    /// "Field" and "RO" cells, and 15 to 21 are the "Chk" cells.
    /// </summary>
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties1;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties2;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties15;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties3;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties4;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties16;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties5;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties6;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties17;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties7;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties8;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties18;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties9;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties10;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties19;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties11;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties12;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties20;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties13;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties14;
    private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties21;

    private DevExpress.XtraVerticalGrid.Rows.CategoryRow catGalbeVio;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowGalbeVio;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowCustomerSpecialPricing;
    private RepositoryItemComboBox comboTemplatePO;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowTemplatePurchase;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowPurchaseAsLine;
    private RepositoryItemComboBox comboVendorCustom;
    private DevExpress.XtraVerticalGrid.Rows.CategoryRow catEmail;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowSMTP;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowFromAddress;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowFromName;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowSMTPServer;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowBCCAddress;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowMAPI;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowMarkAsPrinted;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowPurchaseAllowEdit;
    /// <summary>
    /// Allow PO Edit combo. Unlike the vendor, pick and weight combos, Load adds no disableValue
    /// entry to it.
    /// </summary>
    private RepositoryItemComboBox comboEditPurchase;

    /// <summary>
    /// Item dataset that supplies freight item names. The constructor subscribes ItemRefreshing to
    /// it and Dispose unsubscribes.
    /// </summary>
    private DALROTIXDatasetItem  itemData;

//..............................................................................

public TalvoRoPreference (TalvoRoParm inParm, 
DALROTIXDatasetItem inItemData) : base (inParm) {
    //
    // Required for Windows Form Designer support
    //
    InitializeComponent();

    // Have to call InitializeComponent() first

    localParm = inParm;
    // InitializeComponent must run before this, because ItemRefreshing fills comboFreightItem,
    // which exists only after the designer code creates it.
    itemData = inItemData;
    // Direct call so the freight list is filled now; the subscription below only covers later
    // refreshes.
    ItemRefreshing (new DALROTIXDatasetEventArgs (itemData));

    // Subscribing to item dataset events

    itemData.SubscribeEvent (ItemRefreshing);

	}  // TalvoRoPreference

//..............................................................................

protected override void Dispose (bool disposing) {
	// The subscription to itemData ends with the dialog.
	if (disposing) {
		// Removes the handler so the dataset keeps no reference to a disposed form.
		itemData.UnsubscribeEvent (ItemRefreshing);
		if (components != null) {
			components.Dispose();
		}
	}

	// The base dispose runs last, after this form's own cleanup, on both the disposing and
	// finalizer paths.
	base.Dispose (disposing);
}

//..............................................................................


#region Windows Form Designer generated code

private void InitializeComponent() {
    this.multiEditorRowProperties1 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.multiEditorRowProperties2 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.CheckEditCustom = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
    this.multiEditorRowProperties3 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.multiEditorRowProperties4 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.multiEditorRowProperties5 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.multiEditorRowProperties6 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.multiEditorRowProperties7 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.multiEditorRowProperties8 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.multiEditorRowProperties9 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.multiEditorRowProperties10 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.multiEditorRowProperties11 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.multiEditorRowProperties12 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.multiEditorRowProperties13 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.multiEditorRowProperties14 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.catCustomFields = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
    this.edrowCustomCustomer001 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRow();
    this.multiEditorRowProperties15 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.edrowCustomCustomer002 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRow();
    this.multiEditorRowProperties16 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.edrowCustomCustomer003 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRow();
    this.multiEditorRowProperties17 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.edrowCustomCustomer004 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRow();
    this.multiEditorRowProperties18 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.edrowCustomCustomer005 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRow();
    this.multiEditorRowProperties19 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.edrowCustomCustomer006 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRow();
    this.multiEditorRowProperties20 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.edrowCustomCustomer007 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRow();
    this.multiEditorRowProperties21 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
    this.comboCustomItem = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    this.edrowTemplateEst = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.comboTemplateEst = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    this.chkEnable = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
    this.catCustom = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
    this.catFENSANOR = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
    this.edrowFENSANOR = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.catBravedexGlass = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
    this.edrowBravedexGlass = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.edrowBravedexQty = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.comboBravedexQty = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    this.edrowBravedexSqFt = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.comboBravedexSqFt = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    this.edrowBravedexPrice = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.comboBravedexPrice = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    this.edrowBravedexPriceExentsion = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.comboBravedexExtension = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    this.edrowBravedexDiscount = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.comboBravedexDiscount = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    this.catGalbeVio = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
    this.edrowGalbeVio = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.catWelriZa = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
    this.edrowWelriZa = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.edrowBuzzPerLb = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.comboBuzzPerLb = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    this.edrowTemplateSales = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.comboTemplateSales = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    this.edrowTemplateInv = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.comboTemplateInv = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    this.edrowAccountReceivable = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.comboAccountReceivable = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    this.edrowQtyBreak = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.edrowQtyBreakClass = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.edrowPriceRoundingEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.edrowPriceRoundingPrecision = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.spinPriceRounding = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
    this.edrowPriceUpdateEnable = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.edrowPickCustom = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.comboPickCustom = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    this.edrowPW = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.repositoryItemButtonEditPW = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
    this.edrowFreightItem = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.comboFreightItem = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    this.edrowExtendedWeight = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.comboWeightCustom = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    this.edrowLookupIncludeCost = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.edrowLookupHorizon = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.SpinEditLookupHorizon = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
    this.edrowAlternatePrinting = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.edrowAlternateFind = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.edrowCustomerSpecialPricing = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.edrowTemplatePurchase = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.comboTemplatePO = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    this.edrowPurchaseAsLine = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.comboVendorCustom = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    this.catEmail = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
    this.edrowFromAddress = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.edrowFromName = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.edrowSMTP = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.edrowSMTPServer = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.edrowBCCAddress = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.edrowMAPI = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.edrowMarkAsPrinted = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.edrowPurchaseAllowEdit = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
    this.comboEditPurchase = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    ((System.ComponentModel.ISupportInitialize)(this.vgPreferences)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.CheckEditCustom)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboCustomItem)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboTemplateEst)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.chkEnable)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboBravedexQty)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboBravedexSqFt)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboBravedexPrice)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboBravedexExtension)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboBravedexDiscount)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboBuzzPerLb)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboTemplateSales)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboTemplateInv)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboAccountReceivable)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.spinPriceRounding)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboPickCustom)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditPW)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboFreightItem)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboWeightCustom)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.SpinEditLookupHorizon)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboTemplatePO)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboVendorCustom)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboEditPurchase)).BeginInit();
    this.SuspendLayout();
    // 
    // vgPreferences
    // 
    this.vgPreferences.Location = new System.Drawing.Point(7, 7);
    this.vgPreferences.RecordWidth = 82;
    this.vgPreferences.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.comboTemplateEst,
            this.chkEnable,
            this.CheckEditCustom,
            this.comboTemplateSales,
            this.comboTemplateInv,
            this.comboBravedexQty,
            this.comboBravedexSqFt,
            this.comboBravedexPrice,
            this.comboBravedexExtension,
            this.comboBravedexDiscount,
            this.comboAccountReceivable,
            this.comboBuzzPerLb,
            this.comboCustomItem,
            this.spinPriceRounding,
            this.comboPickCustom,
            this.repositoryItemButtonEditPW,
            this.comboFreightItem,
            this.comboWeightCustom,
            this.SpinEditLookupHorizon,
            this.comboTemplatePO,
            this.comboVendorCustom,
            this.comboEditPurchase});
    this.vgPreferences.RowHeaderWidth = 118;
    this.vgPreferences.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.catEmail,
            this.catCustom});
    this.vgPreferences.Size = new System.Drawing.Size(399, 340);
    // 
    // catGeneral
    // 
    this.catGeneral.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.edrowTemplateEst,
            this.edrowTemplateSales,
            this.edrowTemplateInv,
            this.edrowTemplatePurchase,
            this.edrowAccountReceivable,
            this.edrowAlternatePrinting,
            this.edrowMarkAsPrinted,
            this.edrowAlternateFind,
            this.edrowCustomerSpecialPricing,
            this.edrowFreightItem,
            this.edrowLookupIncludeCost,
            this.edrowPW,
            this.edrowPickCustom,
            this.edrowPriceRoundingEnabled,
            this.edrowPriceUpdateEnable,
            this.edrowPurchaseAsLine,
            this.edrowPurchaseAllowEdit,
            this.edrowQtyBreak,
            this.edrowExtendedWeight,
            this.catCustomFields});
    this.catGeneral.Height = 17;
    this.catGeneral.Properties.Caption = "General";
    // 
    // btnOK
    // 
    this.btnOK.Location = new System.Drawing.Point(175, 353);
    this.btnOK.Size = new System.Drawing.Size(73, 28);
    // 
    // multiEditorRowProperties1
    // 
    this.multiEditorRowProperties1.Caption = "Order 001";
    this.multiEditorRowProperties1.FieldName = "Field";
    this.multiEditorRowProperties1.ReadOnly = true;
    this.multiEditorRowProperties1.Width = 62;
    // 
    // multiEditorRowProperties2
    // 
    this.multiEditorRowProperties2.Caption = "R/O";
    this.multiEditorRowProperties2.FieldName = "RO";
    this.multiEditorRowProperties2.RowEdit = this.CheckEditCustom;
    this.multiEditorRowProperties2.Width = 56;
    // 
    // CheckEditCustom
    // 
    this.CheckEditCustom.AutoHeight = false;
    this.CheckEditCustom.Name = "CheckEditCustom";
    // 
    // multiEditorRowProperties3
    // 
    this.multiEditorRowProperties3.Caption = "Order 002";
    this.multiEditorRowProperties3.FieldName = "Field";
    this.multiEditorRowProperties3.ReadOnly = true;
    // 
    // multiEditorRowProperties4
    // 
    this.multiEditorRowProperties4.Caption = "R/O";
    this.multiEditorRowProperties4.FieldName = "RO";
    this.multiEditorRowProperties4.RowEdit = this.CheckEditCustom;
    // 
    // multiEditorRowProperties5
    // 
    this.multiEditorRowProperties5.Caption = "Order 003";
    this.multiEditorRowProperties5.FieldName = "Field";
    this.multiEditorRowProperties5.ReadOnly = true;
    // 
    // multiEditorRowProperties6
    // 
    this.multiEditorRowProperties6.Caption = "R/O";
    this.multiEditorRowProperties6.FieldName = "RO";
    this.multiEditorRowProperties6.RowEdit = this.CheckEditCustom;
    // 
    // multiEditorRowProperties7
    // 
    this.multiEditorRowProperties7.Caption = "Order 004";
    this.multiEditorRowProperties7.FieldName = "Field";
    this.multiEditorRowProperties7.ReadOnly = true;
    // 
    // multiEditorRowProperties8
    // 
    this.multiEditorRowProperties8.Caption = "R/O";
    this.multiEditorRowProperties8.FieldName = "RO";
    this.multiEditorRowProperties8.RowEdit = this.CheckEditCustom;
    // 
    // multiEditorRowProperties9
    // 
    this.multiEditorRowProperties9.Caption = "Order 005";
    this.multiEditorRowProperties9.FieldName = "Field";
    this.multiEditorRowProperties9.ReadOnly = true;
    // 
    // multiEditorRowProperties10
    // 
    this.multiEditorRowProperties10.Caption = "R/O";
    this.multiEditorRowProperties10.FieldName = "RO";
    this.multiEditorRowProperties10.RowEdit = this.CheckEditCustom;
    // 
    // multiEditorRowProperties11
    // 
    this.multiEditorRowProperties11.Caption = "Order 006";
    this.multiEditorRowProperties11.FieldName = "Field";
    this.multiEditorRowProperties11.ReadOnly = true;
    // 
    // multiEditorRowProperties12
    // 
    this.multiEditorRowProperties12.Caption = "R/O";
    this.multiEditorRowProperties12.FieldName = "RO";
    this.multiEditorRowProperties12.RowEdit = this.CheckEditCustom;
    // 
    // multiEditorRowProperties13
    // 
    this.multiEditorRowProperties13.Caption = "Order 007";
    this.multiEditorRowProperties13.FieldName = "Field";
    this.multiEditorRowProperties13.ReadOnly = true;
    // 
    // multiEditorRowProperties14
    // 
    this.multiEditorRowProperties14.Caption = "R/O";
    this.multiEditorRowProperties14.FieldName = "RO";
    this.multiEditorRowProperties14.RowEdit = this.CheckEditCustom;
    // 
    // catCustomFields
    // 
    this.catCustomFields.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.edrowCustomCustomer001,
            this.edrowCustomCustomer002,
            this.edrowCustomCustomer003,
            this.edrowCustomCustomer004,
            this.edrowCustomCustomer005,
            this.edrowCustomCustomer006,
            this.edrowCustomCustomer007});
    this.catCustomFields.Expanded = false;
    this.catCustomFields.Height = 19;
    this.catCustomFields.Name = "catCustomFields";
    this.catCustomFields.Properties.Caption = "Custom Fields";
    // 
    // edrowCustomCustomer001
    // 
    this.edrowCustomCustomer001.Name = "edrowCustomCustomer001";
    this.edrowCustomCustomer001.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties1,
            this.multiEditorRowProperties2,
            this.multiEditorRowProperties15});
    // 
    // multiEditorRowProperties15
    // 
    this.multiEditorRowProperties15.Caption = "ChkBx";
    this.multiEditorRowProperties15.FieldName = "Chk";
    this.multiEditorRowProperties15.RowEdit = this.CheckEditCustom;
    this.multiEditorRowProperties15.Width = 63;
    // 
    // edrowCustomCustomer002
    // 
    this.edrowCustomCustomer002.Name = "edrowCustomCustomer002";
    this.edrowCustomCustomer002.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties3,
            this.multiEditorRowProperties4,
            this.multiEditorRowProperties16});
    // 
    // multiEditorRowProperties16
    // 
    this.multiEditorRowProperties16.Caption = "ChkBx";
    this.multiEditorRowProperties16.FieldName = "Chk";
    this.multiEditorRowProperties16.RowEdit = this.CheckEditCustom;
    // 
    // edrowCustomCustomer003
    // 
    this.edrowCustomCustomer003.Name = "edrowCustomCustomer003";
    this.edrowCustomCustomer003.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties5,
            this.multiEditorRowProperties6,
            this.multiEditorRowProperties17});
    // 
    // multiEditorRowProperties17
    // 
    this.multiEditorRowProperties17.Caption = "ChkBx";
    this.multiEditorRowProperties17.FieldName = "Chk";
    this.multiEditorRowProperties17.RowEdit = this.CheckEditCustom;
    // 
    // edrowCustomCustomer004
    // 
    this.edrowCustomCustomer004.Name = "edrowCustomCustomer004";
    this.edrowCustomCustomer004.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties7,
            this.multiEditorRowProperties8,
            this.multiEditorRowProperties18});
    // 
    // multiEditorRowProperties18
    // 
    this.multiEditorRowProperties18.Caption = "ChkBx";
    this.multiEditorRowProperties18.FieldName = "Chk";
    this.multiEditorRowProperties18.RowEdit = this.CheckEditCustom;
    // 
    // edrowCustomCustomer005
    // 
    this.edrowCustomCustomer005.Name = "edrowCustomCustomer005";
    this.edrowCustomCustomer005.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties9,
            this.multiEditorRowProperties10,
            this.multiEditorRowProperties19});
    // 
    // multiEditorRowProperties19
    // 
    this.multiEditorRowProperties19.Caption = "ChkBx";
    this.multiEditorRowProperties19.FieldName = "Chk";
    this.multiEditorRowProperties19.RowEdit = this.CheckEditCustom;
    // 
    // edrowCustomCustomer006
    // 
    this.edrowCustomCustomer006.Name = "edrowCustomCustomer006";
    this.edrowCustomCustomer006.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties11,
            this.multiEditorRowProperties12,
            this.multiEditorRowProperties20});
    // 
    // multiEditorRowProperties20
    // 
    this.multiEditorRowProperties20.Caption = "ChkBx";
    this.multiEditorRowProperties20.FieldName = "Chk";
    this.multiEditorRowProperties20.RowEdit = this.CheckEditCustom;
    // 
    // edrowCustomCustomer007
    // 
    this.edrowCustomCustomer007.Name = "edrowCustomCustomer007";
    this.edrowCustomCustomer007.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties13,
            this.multiEditorRowProperties14,
            this.multiEditorRowProperties21});
    // 
    // multiEditorRowProperties21
    // 
    this.multiEditorRowProperties21.Caption = "ChkBx";
    this.multiEditorRowProperties21.FieldName = "Chk";
    this.multiEditorRowProperties21.RowEdit = this.CheckEditCustom;
    // 
    // comboCustomItem
    // 
    this.comboCustomItem.AutoHeight = false;
    this.comboCustomItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.comboCustomItem.Name = "comboCustomItem";
    // 
    // edrowTemplateEst
    // 
    this.edrowTemplateEst.Name = "edrowTemplateEst";
    this.edrowTemplateEst.Properties.Caption = "QuickBooks Estimate Template";
    this.edrowTemplateEst.Properties.RowEdit = this.comboTemplateEst;
    // 
    // comboTemplateEst
    // 
    this.comboTemplateEst.AutoHeight = false;
    this.comboTemplateEst.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.comboTemplateEst.Name = "comboTemplateEst";
    this.comboTemplateEst.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
    // 
    // chkEnable
    // 
    this.chkEnable.AutoHeight = false;
    this.chkEnable.Name = "chkEnable";
    // 
    // catCustom
    // 
    this.catCustom.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.catFENSANOR,
            this.catBravedexGlass,
            this.catGalbeVio,
            this.catWelriZa});
    this.catCustom.Expanded = false;
    this.catCustom.Name = "catCustom";
    this.catCustom.Properties.Caption = "Custom Features";
    // 
    // catFENSANOR
    // 
    this.catFENSANOR.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.edrowFENSANOR});
    this.catFENSANOR.Expanded = false;
    this.catFENSANOR.Name = "catFENSANOR";
    this.catFENSANOR.Properties.Caption = "SyneLin";
    // 
    // edrowFENSANOR
    // 
    this.edrowFENSANOR.Name = "edrowFENSANOR";
    this.edrowFENSANOR.Properties.Caption = "Enable FENSANOR";
    this.edrowFENSANOR.Properties.RowEdit = this.chkEnable;
    // 
    // catBravedexGlass
    // 
    this.catBravedexGlass.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.edrowBravedexGlass,
            this.edrowBravedexQty,
            this.edrowBravedexSqFt,
            this.edrowBravedexPrice,
            this.edrowBravedexPriceExentsion,
            this.edrowBravedexDiscount});
    this.catBravedexGlass.Expanded = false;
    this.catBravedexGlass.Name = "catBravedexGlass";
    this.catBravedexGlass.Properties.Caption = "Bravedex Glass";
    // 
    // edrowBravedexGlass
    // 
    this.edrowBravedexGlass.Name = "edrowBravedexGlass";
    this.edrowBravedexGlass.Properties.Caption = "Enable Bravedex Glass";
    this.edrowBravedexGlass.Properties.RowEdit = this.chkEnable;
    // 
    // edrowBravedexQty
    // 
    this.edrowBravedexQty.Name = "edrowBravedexQty";
    this.edrowBravedexQty.Properties.Caption = "Qty Ship custom field";
    this.edrowBravedexQty.Properties.RowEdit = this.comboBravedexQty;
    // 
    // comboBravedexQty
    // 
    this.comboBravedexQty.AutoHeight = false;
    this.comboBravedexQty.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.comboBravedexQty.Name = "comboBravedexQty";
    // 
    // edrowBravedexSqFt
    // 
    this.edrowBravedexSqFt.Name = "edrowBravedexSqFt";
    this.edrowBravedexSqFt.Properties.Caption = "Sq Ft custom field";
    this.edrowBravedexSqFt.Properties.RowEdit = this.comboBravedexSqFt;
    // 
    // comboBravedexSqFt
    // 
    this.comboBravedexSqFt.AutoHeight = false;
    this.comboBravedexSqFt.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.comboBravedexSqFt.Name = "comboBravedexSqFt";
    // 
    // edrowBravedexPrice
    // 
    this.edrowBravedexPrice.Name = "edrowBravedexPrice";
    this.edrowBravedexPrice.Properties.Caption = "Price/Unit Custom Field";
    this.edrowBravedexPrice.Properties.RowEdit = this.comboBravedexPrice;
    // 
    // comboBravedexPrice
    // 
    this.comboBravedexPrice.AutoHeight = false;
    this.comboBravedexPrice.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.comboBravedexPrice.Name = "comboBravedexPrice";
    // 
    // edrowBravedexPriceExentsion
    // 
    this.edrowBravedexPriceExentsion.Name = "edrowBravedexPriceExentsion";
    this.edrowBravedexPriceExentsion.Properties.Caption = "Price Extension Custom Field";
    this.edrowBravedexPriceExentsion.Properties.RowEdit = this.comboBravedexExtension;
    // 
    // comboBravedexExtension
    // 
    this.comboBravedexExtension.AutoHeight = false;
    this.comboBravedexExtension.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.comboBravedexExtension.Name = "comboBravedexExtension";
    // 
    // edrowBravedexDiscount
    // 
    this.edrowBravedexDiscount.Name = "edrowBravedexDiscount";
    this.edrowBravedexDiscount.Properties.Caption = "Discount Custom Field";
    this.edrowBravedexDiscount.Properties.RowEdit = this.comboBravedexDiscount;
    // 
    // comboBravedexDiscount
    // 
    this.comboBravedexDiscount.AutoHeight = false;
    this.comboBravedexDiscount.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.comboBravedexDiscount.Name = "comboBravedexDiscount";
    // 
    // catGalbeVio
    // 
    this.catGalbeVio.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.edrowGalbeVio});
    this.catGalbeVio.Expanded = false;
    this.catGalbeVio.Name = "catGalbeVio";
    this.catGalbeVio.Properties.Caption = "GalbeVio";
    // 
    // edrowGalbeVio
    // 
    this.edrowGalbeVio.Name = "edrowGalbeVio";
    this.edrowGalbeVio.Properties.Caption = "Enable GalbeVio";
    this.edrowGalbeVio.Properties.RowEdit = this.chkEnable;
    // 
    // catWelriZa
    // 
    this.catWelriZa.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.edrowWelriZa,
            this.edrowBuzzPerLb});
    this.catWelriZa.Expanded = false;
    this.catWelriZa.Name = "catWelriZa";
    this.catWelriZa.Properties.Caption = "WelriZa";
    // 
    // edrowWelriZa
    // 
    this.edrowWelriZa.Name = "edrowWelriZa";
    this.edrowWelriZa.Properties.Caption = "Enable WelriZa";
    this.edrowWelriZa.Properties.RowEdit = this.chkEnable;
    // 
    // edrowBuzzPerLb
    // 
    this.edrowBuzzPerLb.Name = "edrowBuzzPerLb";
    this.edrowBuzzPerLb.Properties.Caption = "Per Lb Custom Field";
    this.edrowBuzzPerLb.Properties.RowEdit = this.comboBuzzPerLb;
    // 
    // comboBuzzPerLb
    // 
    this.comboBuzzPerLb.AutoHeight = false;
    this.comboBuzzPerLb.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.comboBuzzPerLb.Name = "comboBuzzPerLb";
    // 
    // edrowTemplateSales
    // 
    this.edrowTemplateSales.Name = "edrowTemplateSales";
    this.edrowTemplateSales.Properties.Caption = "QuickBooks Sales Order Template";
    this.edrowTemplateSales.Properties.RowEdit = this.comboTemplateSales;
    // 
    // comboTemplateSales
    // 
    this.comboTemplateSales.AutoHeight = false;
    this.comboTemplateSales.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.comboTemplateSales.Name = "comboTemplateSales";
    this.comboTemplateSales.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
    // 
    // edrowTemplateInv
    // 
    this.edrowTemplateInv.Name = "edrowTemplateInv";
    this.edrowTemplateInv.Properties.Caption = "QuickBooks Invoice Template";
    this.edrowTemplateInv.Properties.RowEdit = this.comboTemplateInv;
    // 
    // comboTemplateInv
    // 
    this.comboTemplateInv.AutoHeight = false;
    this.comboTemplateInv.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.comboTemplateInv.Name = "comboTemplateInv";
    this.comboTemplateInv.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
    // 
    // edrowAccountReceivable
    // 
    this.edrowAccountReceivable.Name = "edrowAccountReceivable";
    this.edrowAccountReceivable.Properties.Caption = "Accounts Receivable Account";
    this.edrowAccountReceivable.Properties.RowEdit = this.comboAccountReceivable;
    // 
    // comboAccountReceivable
    // 
    this.comboAccountReceivable.AutoHeight = false;
    this.comboAccountReceivable.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.comboAccountReceivable.Name = "comboAccountReceivable";
    this.comboAccountReceivable.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
    // 
    // edrowQtyBreak
    // 
    this.edrowQtyBreak.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.edrowQtyBreakClass});
    this.edrowQtyBreak.Expanded = false;
    this.edrowQtyBreak.Name = "edrowQtyBreak";
    this.edrowQtyBreak.Properties.Caption = "Quantity Break (enable)";
    this.edrowQtyBreak.Properties.RowEdit = this.chkEnable;
    // 
    // edrowQtyBreakClass
    // 
    this.edrowQtyBreakClass.Name = "edrowQtyBreakClass";
    this.edrowQtyBreakClass.Properties.Caption = "Classify Break by Custom Fld";
    this.edrowQtyBreakClass.Properties.RowEdit = this.comboCustomItem;
    // 
    // edrowPriceRoundingEnabled
    // 
    this.edrowPriceRoundingEnabled.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.edrowPriceRoundingPrecision});
    this.edrowPriceRoundingEnabled.Expanded = false;
    this.edrowPriceRoundingEnabled.Name = "edrowPriceRoundingEnabled";
    this.edrowPriceRoundingEnabled.Properties.Caption = "Price Rounding";
    this.edrowPriceRoundingEnabled.Properties.RowEdit = this.chkEnable;
    // 
    // edrowPriceRoundingPrecision
    // 
    this.edrowPriceRoundingPrecision.Name = "edrowPriceRoundingPrecision";
    this.edrowPriceRoundingPrecision.Properties.Caption = "Precision";
    this.edrowPriceRoundingPrecision.Properties.RowEdit = this.spinPriceRounding;
    // 
    // spinPriceRounding
    // 
    this.spinPriceRounding.AutoHeight = false;
    this.spinPriceRounding.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
    this.spinPriceRounding.IsFloatValue = false;
    this.spinPriceRounding.Mask.EditMask = "N00";
    this.spinPriceRounding.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
    this.spinPriceRounding.Name = "spinPriceRounding";
    this.spinPriceRounding.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
    // 
    // edrowPriceUpdateEnable
    // 
    this.edrowPriceUpdateEnable.Name = "edrowPriceUpdateEnable";
    this.edrowPriceUpdateEnable.Properties.Caption = "Price Update (enable)";
    this.edrowPriceUpdateEnable.Properties.RowEdit = this.chkEnable;
    // 
    // edrowPickCustom
    // 
    this.edrowPickCustom.Name = "edrowPickCustom";
    this.edrowPickCustom.Properties.Caption = "Pick Custom Field";
    this.edrowPickCustom.Properties.RowEdit = this.comboPickCustom;
    // 
    // comboPickCustom
    // 
    this.comboPickCustom.AutoHeight = false;
    this.comboPickCustom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.comboPickCustom.Name = "comboPickCustom";
    // 
    // edrowPW
    // 
    this.edrowPW.Name = "edrowPW";
    this.edrowPW.Properties.Caption = "Password";
    this.edrowPW.Properties.RowEdit = this.repositoryItemButtonEditPW;
    // 
    // repositoryItemButtonEditPW
    // 
    this.repositoryItemButtonEditPW.AutoHeight = false;
    this.repositoryItemButtonEditPW.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
    this.repositoryItemButtonEditPW.Name = "repositoryItemButtonEditPW";
    this.repositoryItemButtonEditPW.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
    this.repositoryItemButtonEditPW.Click += new System.EventHandler(this.repositoryItemButtonEditPW_Click);
    // 
    // edrowFreightItem
    // 
    this.edrowFreightItem.Name = "edrowFreightItem";
    this.edrowFreightItem.Properties.Caption = "Freight Item";
    this.edrowFreightItem.Properties.RowEdit = this.comboFreightItem;
    // 
    // comboFreightItem
    // 
    this.comboFreightItem.AutoHeight = false;
    this.comboFreightItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.comboFreightItem.Name = "comboFreightItem";
    this.comboFreightItem.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
    // 
    // edrowExtendedWeight
    // 
    this.edrowExtendedWeight.Name = "edrowExtendedWeight";
    this.edrowExtendedWeight.Properties.Caption = "Weight Custom Field";
    this.edrowExtendedWeight.Properties.RowEdit = this.comboWeightCustom;
    // 
    // comboWeightCustom
    // 
    this.comboWeightCustom.AutoHeight = false;
    this.comboWeightCustom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.comboWeightCustom.Name = "comboWeightCustom";
    // 
    // edrowLookupIncludeCost
    // 
    this.edrowLookupIncludeCost.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.edrowLookupHorizon});
    this.edrowLookupIncludeCost.Expanded = false;
    this.edrowLookupIncludeCost.Name = "edrowLookupIncludeCost";
    this.edrowLookupIncludeCost.Properties.Caption = "Include Cost History";
    this.edrowLookupIncludeCost.Properties.RowEdit = this.chkEnable;
    // 
    // edrowLookupHorizon
    // 
    this.edrowLookupHorizon.Name = "edrowLookupHorizon";
    this.edrowLookupHorizon.Properties.Caption = "Horizon (in years) for Lookup";
    this.edrowLookupHorizon.Properties.RowEdit = this.SpinEditLookupHorizon;
    // 
    // SpinEditLookupHorizon
    // 
    this.SpinEditLookupHorizon.AutoHeight = false;
    this.SpinEditLookupHorizon.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
    this.SpinEditLookupHorizon.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
    this.SpinEditLookupHorizon.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
    this.SpinEditLookupHorizon.Name = "SpinEditLookupHorizon";
    this.SpinEditLookupHorizon.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
    // 
    // edrowAlternatePrinting
    // 
    this.edrowAlternatePrinting.Name = "edrowAlternatePrinting";
    this.edrowAlternatePrinting.Properties.Caption = "Alternate Printing";
    this.edrowAlternatePrinting.Properties.RowEdit = this.chkEnable;
    // 
    // edrowAlternateFind
    // 
    this.edrowAlternateFind.Name = "edrowAlternateFind";
    this.edrowAlternateFind.Properties.Caption = "Alternate Find";
    this.edrowAlternateFind.Properties.RowEdit = this.chkEnable;
    // 
    // edrowCustomerSpecialPricing
    // 
    this.edrowCustomerSpecialPricing.Name = "edrowCustomerSpecialPricing";
    this.edrowCustomerSpecialPricing.Properties.Caption = "Customer Special Pricing (enable)";
    this.edrowCustomerSpecialPricing.Properties.RowEdit = this.chkEnable;
    // 
    // edrowTemplatePurchase
    // 
    this.edrowTemplatePurchase.Name = "edrowTemplatePurchase";
    this.edrowTemplatePurchase.Properties.Caption = "QuickBooks Purchase Order Template";
    this.edrowTemplatePurchase.Properties.RowEdit = this.comboTemplatePO;
    // 
    // comboTemplatePO
    // 
    this.comboTemplatePO.AutoHeight = false;
    this.comboTemplatePO.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.comboTemplatePO.Name = "comboTemplatePO";
    this.comboTemplatePO.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
    // 
    // edrowPurchaseAsLine
    // 
    this.edrowPurchaseAsLine.Name = "edrowPurchaseAsLine";
    this.edrowPurchaseAsLine.Properties.Caption = "PO Vendor per line";
    this.edrowPurchaseAsLine.Properties.RowEdit = this.comboVendorCustom;
    // 
    // comboVendorCustom
    // 
    this.comboVendorCustom.AutoHeight = false;
    this.comboVendorCustom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.comboVendorCustom.Name = "comboVendorCustom";
    // 
    // catEmail
    // 
    this.catEmail.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.edrowFromAddress,
            this.edrowFromName,
            this.edrowSMTP,
            this.edrowSMTPServer,
            this.edrowBCCAddress,
            this.edrowMAPI});
    this.catEmail.Expanded = false;
    this.catEmail.Name = "catEmail";
    this.catEmail.Properties.Caption = "Email options";
    // 
    // edrowFromAddress
    // 
    this.edrowFromAddress.Name = "edrowFromAddress";
    this.edrowFromAddress.Properties.Caption = "From Address";
    // 
    // edrowFromName
    // 
    this.edrowFromName.Name = "edrowFromName";
    this.edrowFromName.Properties.Caption = "From Name";
    // 
    // edrowSMTP
    // 
    this.edrowSMTP.Name = "edrowSMTP";
    this.edrowSMTP.Properties.Caption = "Use SMTP Email";
    this.edrowSMTP.Properties.RowEdit = this.chkEnable;
    // 
    // edrowSMTPServer
    // 
    this.edrowSMTPServer.Name = "edrowSMTPServer";
    this.edrowSMTPServer.Properties.Caption = "SMTP Server";
    // 
    // edrowBCCAddress
    // 
    this.edrowBCCAddress.Name = "edrowBCCAddress";
    this.edrowBCCAddress.Properties.Caption = "BCC Address";
    // 
    // edrowMAPI
    // 
    this.edrowMAPI.Name = "edrowMAPI";
    this.edrowMAPI.Properties.Caption = "Use MAPI Email";
    this.edrowMAPI.Properties.RowEdit = this.chkEnable;
    // 
    // edrowMarkAsPrinted
    // 
    this.edrowMarkAsPrinted.Name = "edrowMarkAsPrinted";
    this.edrowMarkAsPrinted.Properties.Caption = "Mark Orders as Printed";
    this.edrowMarkAsPrinted.Properties.RowEdit = this.chkEnable;
    // 
    // edrowPurchaseAllowEdit
    // 
    this.edrowPurchaseAllowEdit.Name = "edrowPurchaseAllowEdit";
    this.edrowPurchaseAllowEdit.Properties.Caption = "Allow PO Edit";
    this.edrowPurchaseAllowEdit.Properties.RowEdit = this.comboEditPurchase;
    // 
    // comboEditPurchase
    // 
    this.comboEditPurchase.AutoHeight = false;
    this.comboEditPurchase.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.comboEditPurchase.Name = "comboEditPurchase";
    // 
    // TalvoRoPreference
    // 
    this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
    this.ClientSize = new System.Drawing.Size(428, 393);
    this.Name = "TalvoRoPreference";
    this.helpBaseDialog.SetShowHelp(this, true);
    this.Load += new System.EventHandler(this.TalvoRoPreference_Load);
    ((System.ComponentModel.ISupportInitialize)(this.vgPreferences)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.CheckEditCustom)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboCustomItem)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboTemplateEst)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.chkEnable)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboBravedexQty)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboBravedexSqFt)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboBravedexPrice)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboBravedexExtension)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboBravedexDiscount)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboBuzzPerLb)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboTemplateSales)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboTemplateInv)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboAccountReceivable)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.spinPriceRounding)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboPickCustom)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditPW)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboFreightItem)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboWeightCustom)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.SpinEditLookupHorizon)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboTemplatePO)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboVendorCustom)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.comboEditPurchase)).EndInit();
    this.ResumeLayout(false);

}
#endregion

//..............................................................................

protected override void PrefClose (object sender, 
System.ComponentModel.CancelEventArgs e) {

    // The four template rows are required and are checked in the order estimate, sales order,
    // invoice, purchase order. Each one is written as soon as it passes. For example, with an
    // estimate chosen and the sales row empty, EstimateTemplate is already updated when the
    // warning shows and the close is cancelled.
    if (edrowTemplateEst.Properties.Value == null || 
    edrowTemplateEst.Properties.Value.ToString().Length < 1) {
		// The warning is followed by e.Cancel and an immediate return, so none of the later
		// settings are written on this pass.
		DALROTIXError.Warning ("Please enter a value for the estimate template");
		e.Cancel = true;
		return;
	}
	else {
                localParm.EstimateTemplate.Value = 
                    edrowTemplateEst.Properties.Value.ToString();
	}

    if (edrowTemplateSales.Properties.Value == null || 
    edrowTemplateSales.Properties.Value.ToString().Length < 1) {
		DALROTIXError.Warning ("Please enter a value for the sales order template");
		e.Cancel = true;
		return;
	}
	else {
                localParm.SalesOrderTemplate.Value = 
                    edrowTemplateSales.Properties.Value.ToString();
	}

    if (edrowTemplateInv.Properties.Value == null || 
    edrowTemplateInv.Properties.Value.ToString().Length < 1) {
		DALROTIXError.Warning ("Please enter a value for the invoice template");
		e.Cancel = true;
		return;
	}
	else {
                localParm.InvoiceTemplate.Value = 
                    edrowTemplateInv.Properties.Value.ToString();
	}

    if (edrowTemplatePurchase.Properties.Value == null || 
    edrowTemplatePurchase.Properties.Value.ToString().Length < 1) {
		DALROTIXError.Warning ("Please enter a value for the purchae order template");
		e.Cancel = true;
		return;
	}
	else {
                localParm.PurchaseOrderTemplate.Value = 
                    edrowTemplatePurchase.Properties.Value.ToString();
	}

    // The receivable account is optional. An empty row only clears Enabled, and a filled row only
    // sets Value and leaves Enabled as it was.
    if (edrowAccountReceivable.Properties.Value == null || 
    edrowAccountReceivable.Properties.Value.ToString().Length < 1) {
		localParm.AccountReceivable.Enabled = false;
	}
	else {
                localParm.AccountReceivable.Value = 
                    edrowAccountReceivable.Properties.Value.ToString();
	}

	// Custom Fields
	
	// Cell 001

    localParm.CustomerOption[1].ReadOnlyStatus = (bool) 
        edrowCustomCustomer001.PropertiesCollection["RO"].Value;
    // The unboxing casts need a bool in each cell. TalvoRoPreference_Load fills the cells from
    // ReadOnlyStatus and CheckBoxStatus, so a cell that was never loaded would throw here.
    localParm.CustomerOption[1].CheckBoxStatus = (bool) 
        edrowCustomCustomer001.PropertiesCollection["Chk"].Value;

	// Cell 002

    localParm.CustomerOption[2].ReadOnlyStatus = 
        (bool) edrowCustomCustomer002.PropertiesCollection["RO"].Value;
    localParm.CustomerOption[2].CheckBoxStatus = 
        (bool) edrowCustomCustomer002.PropertiesCollection["Chk"].Value;

	// Cell 003

    localParm.CustomerOption[3].ReadOnlyStatus = 
        (bool) edrowCustomCustomer003.PropertiesCollection["RO"].Value;
    localParm.CustomerOption[3].CheckBoxStatus = 
        (bool) edrowCustomCustomer003.PropertiesCollection["Chk"].Value;

	// Cell 004

    localParm.CustomerOption[4].ReadOnlyStatus = 
        (bool) edrowCustomCustomer004.PropertiesCollection["RO"].Value;
    localParm.CustomerOption[4].CheckBoxStatus = 
        (bool) edrowCustomCustomer004.PropertiesCollection["Chk"].Value;

	// Cell 005

    localParm.CustomerOption[5].ReadOnlyStatus = 
        (bool) edrowCustomCustomer005.PropertiesCollection["RO"].Value;
    localParm.CustomerOption[5].CheckBoxStatus = 
        (bool) edrowCustomCustomer005.PropertiesCollection["Chk"].Value;

	// Cell 006

    localParm.CustomerOption[6].ReadOnlyStatus = 
        (bool) edrowCustomCustomer006.PropertiesCollection["RO"].Value;
    localParm.CustomerOption[6].CheckBoxStatus = 
        (bool) edrowCustomCustomer006.PropertiesCollection["Chk"].Value;

	// Cell 007

    localParm.CustomerOption[7].ReadOnlyStatus = 
        (bool) edrowCustomCustomer007.PropertiesCollection["RO"].Value;
    localParm.CustomerOption[7].CheckBoxStatus = 
        (bool) edrowCustomCustomer007.PropertiesCollection["Chk"].Value;

	// Customer Special Pricing

    localParm.customerSpecialPricing.Enabled = (bool) edrowCustomerSpecialPricing.Properties.Value;

    // Like the other checkbox rows, this casts the row value straight to bool. The row must have
    // been given a bool in TalvoRoPreference_Load.
    localParm.quantityBreaks.Enabled = (bool) edrowQtyBreak.Properties.Value;

	// PrefFieldSetting gets the raw row value, the target setting and enObjectType.Item. A false
	// result cancels the close here. Settings already assigned above, such as the template names
	// and custom-cell flags, stay assigned.
	if (!localParm.PrefFieldSetting 
        (edrowQtyBreakClass.Properties.Value, 
        localParm.quantityBreakClass, enObjectType.Item)) {
		e.Cancel = true;
		return;
	}

	// Like the other check rows, this unboxes the row value directly, so it relies on Load having
	// put a bool there.
	localParm.priceUpdateFeature.Enabled = (bool) edrowPriceUpdateEnable.Properties.Value;

	localParm.LookupIncludeCost.Enabled = (bool) edrowLookupIncludeCost.Properties.Value;
	// Stored as text from the spin value, so a horizon of 3 is saved as "3".
	localParm.LookupHorizon.Value = edrowLookupHorizon.Properties.Value.ToString();
	localParm.priceRounding.Enabled = (bool) edrowPriceRoundingEnabled.Properties.Value;
	
	// The precision is saved only while rounding is enabled. If rounding is turned off, the stored
	// precision keeps its old text, and Load later shows 2 instead.
	if (localParm.priceRounding.Enabled) {
		localParm.priceRounding.Value = edrowPriceRoundingPrecision.Properties.Value.ToString();
	}

	// Pick, vendor-per-line, PO-edit and weight fields all go through PrefFieldSetting in this
	// order. The first one that returns false stops the rest.
	if (!localParm.PrefFieldSetting 
        (edrowPickCustom.Properties.Value, 
        localParm.pickCustomField, enObjectType.Item)) {
		e.Cancel = true;
		return;
	}
	
	if (!localParm.PrefFieldSetting 
        (edrowPurchaseAsLine.Properties.Value, 
        localParm.PurchaseEveryLine, enObjectType.Item)) {
		e.Cancel = true;
		return;
	}
	
	if (!localParm.PrefFieldSetting 
        (edrowPurchaseAllowEdit.Properties.Value, 
        localParm.PurchaseOrderNumber, 
        enObjectType.Item)) {
		e.Cancel = true;
		return;
	}
	
	// Plain switches with no validation: printing, find and mark-as-printed.
	localParm.AlternatePrinting.Enabled = (bool) edrowAlternatePrinting.Properties.Value;
    localParm.AlternateFind.Enabled = (bool) edrowAlternateFind.Properties.Value;
	localParm.MarkAsPrinted.Enabled = (bool) edrowMarkAsPrinted.Properties.Value;

    // A freight row that is null, empty, or equal to disableValue after lowercasing turns the
    // feature off and leaves the stored item name as it was. Any other text is stored as the item
    // name, and Enabled is not changed here.
    if (edrowFreightItem.Properties.Value == null || 
    edrowFreightItem.Properties.Value.ToString().Length < 1 || 
    edrowFreightItem.Properties.Value.ToString().ToLower() == 
    CCRQParmCommon.disableValue) {
		localParm.freightItem.Enabled = false;
	}
	else {
                localParm.freightItem.Value =
                    edrowFreightItem.Properties.Value.ToString();
	}

	if (!localParm.PrefFieldSetting 
        (edrowExtendedWeight.Properties.Value, 
        localParm.ExtendedWeight, 
        enObjectType.Item)) {
		e.Cancel = true;
		return;
	}

	// The email text rows have no RowEdit, so the grid's default text editor is used. Their values
	// are taken with ToString, so each row must have been given a value by Load.
	localParm.EmailFromAddress.Value =
                edrowFromAddress.Properties.Value.ToString();
	localParm.EmailFromName.Value =
                edrowFromName.Properties.Value.ToString();
	// The SMTP and MAPI switches are saved independently of each other, and both can end up
	// enabled.
	localParm.EmailSMTP.Enabled = (bool) edrowSMTP.Properties.Value;
	localParm.EmailSMTPServer.Value = 
                edrowSMTPServer.Properties.Value.ToString();
	localParm.EmailBCCAddress.Value = 
                edrowBCCAddress.Properties.Value.ToString();
	localParm.EmailMAPI.Enabled = (bool) edrowMAPI.Properties.Value;

	// Custom feature switches are saved before the per-pound field so these flags are set even if
	// that field's check later cancels.
	localParm.GalbeVio.Enabled = (bool) edrowGalbeVio.Properties.Value;
	localParm.WelriZa.Enabled = (bool) edrowWelriZa.Properties.Value;
	
	// The per-pound row is written in two places. It goes first into companyParm.ItemOption[1]
	// with a string cast, then through PrefFieldSetting into WelriZaPerLb.
	companyParm.ItemOption[1].Value = (string) edrowBuzzPerLb.Properties.Value;

	// A false result here cancels after both WelriZa flags and ItemOption[1] have already been
	// written.
	if (!localParm.PrefFieldSetting 
        (edrowBuzzPerLb.Properties.Value, 
        localParm.WelriZaPerLb,
        enObjectType.Item)) {
		e.Cancel = true;
		return;
	}

	// Saved without any dependent fields, since the FENSANOR category has only its enable row.
	localParm.FENSANORSolutions.Enabled = (bool) edrowFENSANOR.Properties.Value;

	localParm.BravedexGlass.Enabled = (bool) edrowBravedexGlass.Properties.Value;

	// The five Bravedex field rows are checked and saved only while that feature is enabled. If it
	// is off, the stored field choices stay unchanged.
	if (localParm.BravedexGlass.Enabled) {
		// Checked in the order price, extension, qty ship, sq ft, discount, which differs from the
		// grid's row order. The first failure stops the rest.
		if (!localParm.PrefFieldSetting 
            (edrowBravedexPrice.Properties.Value, 
            localParm.BravedexPrice, 
            enObjectType.Item)) {
			e.Cancel = true;
			return;
		}
		
		if (!localParm.PrefFieldSetting 
            (edrowBravedexPriceExentsion.Properties.Value, 
            localParm.BravedexExtension, 
            enObjectType.Item)) {
			e.Cancel = true;
			return;
		}
		
		if (!localParm.PrefFieldSetting 
            (edrowBravedexQty.Properties.Value, 
            localParm.BravedexQtyShip, 
            enObjectType.Item)) {
			e.Cancel = true;
			return;
		}
		
		if (!localParm.PrefFieldSetting 
            (edrowBravedexSqFt.Properties.Value, 
            localParm.BravedexSqFt, 
            enObjectType.Item)) {
			e.Cancel = true;
			return;
		}
		
		if (!localParm.PrefFieldSetting 
            (edrowBravedexDiscount.Properties.Value, 
            localParm.BravedexDiscount, 
            enObjectType.Item)) {
			e.Cancel = true;
			return;
		}
	}

}  // PrefClose

//..............................................................................

private void TalvoRoPreference_Load (object sender, System.EventArgs e) {
    // Locals are declared up front and assigned inside the try, so any failure while loading goes
    // to the single catch below.
    string[]	            strCustomDef;
    DALROTIX.Quick.Template              custTemplate;
    int                     priceRound;
    DALROTIX.Quick.Account               acct;
    string[]                acctList;
    DALROTIXError                errorMessage;

    // Any exception anywhere in the load shows one error dialog and closes the form. Rows after
    // the failing step keep their designer defaults.
    try {
        // Get custom field definitions once so
        //  we don't have to go after them each time

        strCustomDef = QuickField.ListItemNames (companyParm.ApplicationParm.CurrentSession);

        // Email rows come first, before any session lookups, and show the stored text and switch
        // values.
        edrowFromAddress.Properties.Value = 
            localParm.EmailFromAddress.ParmValue;
        edrowFromName.Properties.Value = 
            localParm.EmailFromName.ParmValue;
        edrowSMTP.Properties.Value = 
            localParm.EmailSMTP.Enabled;
        edrowSMTPServer.Properties.Value = 
            localParm.EmailSMTPServer.ParmValue;
        edrowBCCAddress.Properties.Value = 
            localParm.EmailBCCAddress.ParmValue;
        edrowMAPI.Properties.Value = 
            localParm.EmailMAPI.Enabled;

	    // Display templates

		custTemplate = new DALROTIX.Quick.Template (localParm.CurrentSession);
		// One Template object is reused. Changing TemplateFilter before each NameList call selects
		// which template type is listed.
		custTemplate.TemplateFilter = DALROTIX.Quick.enTemplateType.Estimate;
		comboTemplateEst.Items.AddRange (custTemplate.NameList());
		// The stored name is set after the list is filled. The combo blocks typing, but the row
		// can still show a stored name that is not in the list.
		edrowTemplateEst.Properties.Value = localParm.EstimateTemplate.ParmValue;

		custTemplate.TemplateFilter = DALROTIX.Quick.enTemplateType.SalesOrder;
		comboTemplateSales.Items.AddRange (custTemplate.NameList());
		edrowTemplateSales.Properties.Value = localParm.SalesOrderTemplate.ParmValue;

		custTemplate.TemplateFilter = DALROTIX.Quick.enTemplateType.Invoice;
		comboTemplateInv.Items.AddRange (custTemplate.NameList());
		edrowTemplateInv.Properties.Value = localParm.InvoiceTemplate.ParmValue;

		custTemplate.TemplateFilter = DALROTIX.Quick.enTemplateType.PurchaseOrder;
		comboTemplatePO.Items.AddRange (custTemplate.NameList());
		edrowTemplatePurchase.Properties.Value = localParm.PurchaseOrderTemplate.ParmValue;

		// The stored custom-field choices are shown here; their combos are filled further down.
		edrowPurchaseAsLine.Properties.Value = 
            localParm.PurchaseEveryLine.ParmValue;
		edrowPurchaseAllowEdit.Properties.Value = 
            localParm.PurchaseOrderNumber.ParmValue;

		edrowCustomerSpecialPricing.Properties.Value = 
            localParm.customerSpecialPricing.Enabled;

		edrowQtyBreak.Properties.Value = 
            localParm.quantityBreaks.Enabled;
		edrowQtyBreakClass.Properties.Value = 
            localParm.quantityBreakClass.ParmValue;
		
		// Report settings

		edrowAlternatePrinting.Properties.Value = 
            localParm.AlternatePrinting.Enabled;
		edrowAlternateFind.Properties.Value = 
            localParm.AlternateFind.Enabled;
		edrowMarkAsPrinted.Properties.Value = 
            localParm.MarkAsPrinted.Enabled;
		edrowPriceRoundingEnabled.Properties.Value = 
            localParm.priceRounding.Enabled;

		// The default precision is 2. When rounding is disabled, 2 is shown whatever is stored.
		// When enabled, the stored text is converted, and a result outside 0 to 5 (for example 7
		// or -1) falls back to 2.
		priceRound = 2; // default
		if (localParm.priceRounding.Enabled) {
			priceRound = DALROTIXConvert.Int (localParm.priceRounding.ParmValue);
		}
		if (priceRound < 0 || priceRound > 5) {
			// at present, Quick will only handle 0 to 5
			priceRound = 2;
		}
		// An int goes into the spin row here, and PrefClose later saves it back with ToString.
		edrowPriceRoundingPrecision.Properties.Value = priceRound;
		edrowPriceUpdateEnable.Properties.Value = localParm.priceUpdateFeature.Enabled;
		edrowLookupIncludeCost.Properties.Value = localParm.LookupIncludeCost.Enabled;
		// The lookup horizon is passed through as stored. The spin editor's 1 to 99 limits apply
		// to editing, not to this assignment.
		edrowLookupHorizon.Properties.Value = localParm.LookupHorizon.ParmValue;
		edrowPickCustom.Properties.Value = localParm.pickCustomField.ParmValue;

		edrowFreightItem.Properties.Value = localParm.freightItem.ParmValue;

		edrowExtendedWeight.Properties.Value =
                    localParm.ExtendedWeight.ParmValue;


        // Custom fields settings

        comboVendorCustom.Items.Add (CCRQParmCommon.disableValue);
        // The vendor, pick and weight lists start with disableValue, followed by the names
        // CustomFieldList builds from the item field definitions, the current setting and
        // NumberOfItemFields.
        comboVendorCustom.Items.AddRange 
            (CCRQParmCommon.CustomFieldList (strCustomDef, localParm.PurchaseEveryLine, 
            CCRQParmCommon.NumberOfItemFields));
	    // This list gets only the CustomFieldList names, with no disableValue entry in front.
	    comboEditPurchase.Items.AddRange 
            (CCRQParmCommon.CustomFieldList (strCustomDef, localParm.PurchaseOrderNumber,
            CCRQParmCommon.NumberOfItemFields));

	    comboPickCustom.Items.Add (CCRQParmCommon.disableValue);
	    comboPickCustom.Items.AddRange 
            (CCRQParmCommon.CustomFieldList (strCustomDef, localParm.pickCustomField,
            CCRQParmCommon.NumberOfItemFields));

	    comboWeightCustom.Items.Add (CCRQParmCommon.disableValue);
	    comboWeightCustom.Items.AddRange 
            (CCRQParmCommon.CustomFieldList (strCustomDef, localParm.ExtendedWeight,
            CCRQParmCommon.NumberOfItemFields));

		// Custom Fields

		edrowCustomCustomer001.PropertiesCollection["Field"].Value = 
            localParm.CustomerOption[1].ParmValue;
        // The RO and Chk cells get bools here. The unboxing casts in PrefClose depend on these
        // assignments.
        edrowCustomCustomer001.PropertiesCollection["RO"].Value =
                localParm.CustomerOption[1].ReadOnlyStatus;
        edrowCustomCustomer001.PropertiesCollection["Chk"].Value =
                localParm.CustomerOption[1].CheckBoxStatus;

        edrowCustomCustomer002.PropertiesCollection["Field"].Value = 
            localParm.CustomerOption[2].ParmValue;
        edrowCustomCustomer002.PropertiesCollection["RO"].Value =
                localParm.CustomerOption[2].ReadOnlyStatus;
        edrowCustomCustomer002.PropertiesCollection["Chk"].Value =
                localParm.CustomerOption[2].CheckBoxStatus;

        edrowCustomCustomer003.PropertiesCollection["Field"].Value = 
            localParm.CustomerOption[3].ParmValue;
        edrowCustomCustomer003.PropertiesCollection["RO"].Value =
                localParm.CustomerOption[3].ReadOnlyStatus;
        edrowCustomCustomer003.PropertiesCollection["Chk"].Value =
                localParm.CustomerOption[3].CheckBoxStatus;

        edrowCustomCustomer004.PropertiesCollection["Field"].Value = 
            localParm.CustomerOption[4].ParmValue;
        edrowCustomCustomer004.PropertiesCollection["RO"].Value =
                localParm.CustomerOption[4].ReadOnlyStatus;
        edrowCustomCustomer004.PropertiesCollection["Chk"].Value =
                localParm.CustomerOption[4].CheckBoxStatus;

        edrowCustomCustomer005.PropertiesCollection["Field"].Value = 
            localParm.CustomerOption[5].ParmValue;
        edrowCustomCustomer005.PropertiesCollection["RO"].Value =
                localParm.CustomerOption[5].ReadOnlyStatus;
        edrowCustomCustomer005.PropertiesCollection["Chk"].Value =
                localParm.CustomerOption[5].CheckBoxStatus;

        edrowCustomCustomer006.PropertiesCollection["Field"].Value = 
            localParm.CustomerOption[6].ParmValue;
        edrowCustomCustomer006.PropertiesCollection["RO"].Value =
                localParm.CustomerOption[6].ReadOnlyStatus;
        edrowCustomCustomer006.PropertiesCollection["Chk"].Value =
                localParm.CustomerOption[6].CheckBoxStatus;

        edrowCustomCustomer007.PropertiesCollection["Field"].Value = 
            localParm.CustomerOption[7].ParmValue;
        edrowCustomCustomer007.PropertiesCollection["RO"].Value =
                localParm.CustomerOption[7].ReadOnlyStatus;
        edrowCustomCustomer007.PropertiesCollection["Chk"].Value =
                localParm.CustomerOption[7].CheckBoxStatus;

		// Accounts Receivable account

		acct = new Account (companyParm.CurrentSession);
		// Only receivable-type accounts are listed. A null or empty result leaves the combo empty,
		// but the row still shows the stored account name.
		acctList = acct.NameList (new Filter (enQAccountType.AccountsReceivable));
		if (acctList != null && acctList.Length > 0) {
			comboAccountReceivable.Items.AddRange (acctList);
		}
		edrowAccountReceivable.Properties.Value = localParm.AccountReceivable.ParmValue;

		// Custom features

		edrowFENSANOR.Properties.Value = localParm.FENSANORSolutions.Enabled;
		edrowGalbeVio.Properties.Value = localParm.GalbeVio.Enabled;
		edrowWelriZa.Properties.Value = localParm.WelriZa.Enabled;

		// Per lb custom field

		if (strCustomDef.Length > 0) { comboBuzzPerLb.Items.AddRange (CCRQParmCommon.CustomFieldList 
            (strCustomDef, localParm.WelriZaPerLb, CCRQParmCommon.NumberOfItemFields)); }
		// This value is overwritten at once by ItemOption[1], so the row shows item custom-field
		// slot 1.
		edrowBuzzPerLb.Properties.Value = localParm.WelriZaPerLb.ParmValue;
		edrowBuzzPerLb.Properties.Value = 
            companyParm.ItemOption[1].ParmValue;
		// The raw custom field definitions are appended after the CustomFieldList names, so the
		// per-pound combo lists both.
		comboBuzzPerLb.Items.AddRange (strCustomDef);

		// The Bravedex rows are loaded whether or not that feature is enabled, even though
		// PrefClose saves their field choices only while it is on.
		edrowBravedexGlass.Properties.Value = localParm.BravedexGlass.Enabled; 
		comboBravedexExtension.Items.AddRange 
            (CCRQParmCommon.CustomFieldList (strCustomDef, localParm.BravedexExtension, 
            CCRQParmCommon.NumberOfItemFields));
		edrowBravedexPriceExentsion.Properties.Value = localParm.BravedexExtension.ParmValue;

		comboBravedexPrice.Items.AddRange 
            (CCRQParmCommon.CustomFieldList (strCustomDef, localParm.BravedexPrice,
            CCRQParmCommon.NumberOfItemFields));
		edrowBravedexPrice.Properties.Value = localParm.BravedexPrice.ParmValue;

		comboBravedexQty.Items.AddRange 
            (CCRQParmCommon.CustomFieldList (strCustomDef, localParm.BravedexQtyShip,
            CCRQParmCommon.NumberOfItemFields));
		edrowBravedexQty.Properties.Value = localParm.BravedexQtyShip.ParmValue;

		comboBravedexSqFt.Items.AddRange 
            (CCRQParmCommon.CustomFieldList (strCustomDef, localParm.BravedexSqFt,
            CCRQParmCommon.NumberOfItemFields));
		edrowBravedexSqFt.Properties.Value = localParm.BravedexSqFt.ParmValue;

		comboBravedexDiscount.Items.AddRange 
            (CCRQParmCommon.CustomFieldList (strCustomDef, localParm.BravedexDiscount,
            CCRQParmCommon.NumberOfItemFields));
		edrowBravedexDiscount.Properties.Value = localParm.BravedexDiscount.ParmValue;
	}
	catch (Exception ex) {
		// The error dialog uses the form's help namespace and is disposed by the using block.
		// Close then shuts the preferences form.
		errorMessage = new DALROTIXError ("Cannot load preferences", ex,
            helpBaseDialog.HelpNamespace);
		using (errorMessage) {
			errorMessage.ShowDialog();
		}
		Close();
	}

}  // TalvoRoPreference_Load

//..............................................................................

private void repositoryItemButtonEditPW_Click
    (object sender, System.EventArgs e) {

    // Opens password maintenance for the supervisor setting. The row itself keeps no value.
    Password.Maintenance (localParm.supervisor);

}  // repositoryItemButtonEditPW_Click

//..............................................................................

protected void ItemRefreshing (DALROTIXDatasetEventArgs e) {
    DALROTIXDatasetItem           item;

    // The event data is expected to be the item dataset. Its NameList supplies the freight
    // choices.
    item = e.Data as DALROTIXDatasetItem;
    
    // Clearing first makes each refresh replace the list instead of appending to it. disableValue
    // is added back at the top every time.
    comboFreightItem.Items.Clear();
    comboFreightItem.Items.Add (CCRQParmCommon.disableValue);
    comboFreightItem.Items.AddRange (item.NameList);

}  // ItemRefreshing

//..............................................................................

} // TalvoRoPreference

} // DALROTIX
