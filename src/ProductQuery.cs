/*
 * Shows a customer's product history in an embedded ProductLookup and returns what the user picks.
 * The constructor stores the customer, product, parameters and item dataset, and Load hands them
 * to the lookup. Load also sets the title and registers three grid parmlets. A lookup Changed
 * event records one pick and closes with OK. When EnableSelectAll is on, the Select All button
 * instead gathers every row with a positive quantity to order. Callers read SelectedArg,
 * Selections and SelectedAll after the dialog closes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DALROTIX.Quick;

namespace DALROTIX
{
	public class ProductQuery : BaseDialogAdv
	{
		private System.ComponentModel.IContainer components;
		private ProductLookup ProdLookup;
		private SimpleButton btnSelectAll;
		private Customer localCustomer;
		private ProductLocate localProduct;
		private TalvoRoParm localParm;
		private DALROTIXDatasetItem itemDataSet;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.ProdLookup = new ProductLookup();
			this.btnSelectAll = new DevExpress.XtraEditors.SimpleButton();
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
			// ProdLookup
			// 
			this.ProdLookup.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.ProdLookup.DateFilter = null;
			this.ProdLookup.Location = new System.Drawing.Point(0, 0);
			this.ProdLookup.Name = "ProdLookup";
			this.ProdLookup.Size = new System.Drawing.Size(464, 294);
			this.ProdLookup.TabIndex = 4;
			this.ProdLookup.Changed += new DALROTIX.ProductLookup.ChangedEventHandler(this.ProdLookup_Changed);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnSelectAll.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSelectAll.Location = new System.Drawing.Point(148, 300);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(153, 23);
			this.btnSelectAll.TabIndex = 5;
			this.btnSelectAll.Text = "Select All with Quantity";
			this.btnSelectAll.Visible = false;
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// ProductQuery
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.ClientSize = new System.Drawing.Size(469, 356);
			this.Controls.Add(this.btnSelectAll);
			this.Controls.Add(this.ProdLookup);
			this.Name = "ProductQuery";
			this.helpBaseForm.SetShowHelp(this, true);
			this.Load += new System.EventHandler(this.ProductQuery_Load);
			this.Controls.SetChildIndex(this.ProdLookup, 0);
			this.Controls.SetChildIndex(this.btnSelectAll, 0);
			((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region Constructor

		private ProductQuery()	// make sure this is never called
		{
			InitializeComponent();
		}

		public ProductQuery(Customer inCust, ProductLocate inProduct, TalvoRoParm inParm, DALROTIXDatasetItem inItemDataSet) 
		{
			InitializeComponent();
			// Save Stufff
			localCustomer = inCust;
			localProduct = inProduct;
			localParm = inParm;
			itemDataSet = inItemDataSet;
			// Setup the return value
			base.DialogResult = DialogResult.Cancel;
			// The setter touches btnSelectAll and ProdLookup, so this must stay after
			// InitializeComponent.
			EnableSelectAll = false;
			SelectedAll = false;
		}

		#endregion

		#region Declarations
		public ProductLookup.ProductLookupEventArgs SelectedArg;
		public bool SelectedAll
		{
			get;
			private set;
		}
		private System.Collections.Generic.List<ProductLookup.ProductLookupEventArgs> _Selections;
		/// <summary>
		/// Stays null until a pick is made, so a cancelled dialog leaves it null.
		/// </summary>
		public System.Collections.Generic.List<ProductLookup.ProductLookupEventArgs> Selections
		{
			get { return _Selections; }
		}
		private bool _EnableSelectAll;
		public bool EnableSelectAll
		{
			get
			{
				return _EnableSelectAll;
			}
			set
			{
				_EnableSelectAll = value;
				btnSelectAll.Visible = value;
				// Quantity entry in the lookup is what fills QuantityToOrder, which
				// btnSelectAll_Click reads.
				ProdLookup.EnableQuantity = value;
			}
		}
		#endregion
		#region Events

		private void ProductQuery_Load(object sender, System.EventArgs e)
		{
			ProdLookup.Setup(localCustomer, localProduct, localParm, itemDataSet);
			this.Text = string.Format("Customer History: {0}", localCustomer.FullName);
			// Setup the Parmlets 
			ParmletGridAdv[] parmlets = 
				{
					new ParmletGridAdv("ProductQuery", localParm.ApplicationParm, ProdLookup.dgProduct, 
						this, ProdLookup.gridViewProduct),
					new ParmletGridAdv("ProductQueryInvoice", localParm.ApplicationParm, ProdLookup.dgProduct, 
						null, null),
					new ParmletGridAdv("ProductQueryReceipt", localParm.ApplicationParm, ProdLookup.dgProduct, 
						null, null)
				};
			SetParmlet(parmlets);

			// Enable Activity Timer
			EnableActivity = true;
		}

		private void ProdLookup_Changed(object sender, ProductLookup.ProductLookupEventArgs args)
		{
			SelectedArg = args;
			// Any earlier list is replaced by a single-entry list holding this pick.
			_Selections = new System.Collections.Generic.List<ProductLookup.ProductLookupEventArgs>();
			_Selections.Add(args);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnSelectAll_Click(object sender, System.EventArgs e)
		{
			// The designer sets this button's DialogResult to OK, so the Close below returns OK
			// even though the handler never sets it.
			SelectedAll = true;
			_Selections = new System.Collections.Generic.List<ProductLookup.ProductLookupEventArgs>();
			var LocalView = (DevExpress.XtraGrid.Views.Grid.GridView)ProdLookup.DataGrid.MainView;
			// Row handles run from 0 to RowCount - 1 of the grid's main view. For example, rows
			// with quantities 0, 3 and 2 yield two selections.
			for (int RowHandle = 0; RowHandle < LocalView.RowCount; RowHandle++)
			{
				var CurrRow = (Product.ProdDataRow)LocalView.GetDataRow(RowHandle);
				if (CurrRow.QuantityToOrder > 0)
				{
					// The item comes from ItemID in the dataset's sort list, and the price comes
					// from the row's LastPrice.
					var item = Item.ListFind(CurrRow.ItemID, itemDataSet.SortList);
					var LookArg = new ProductLookup.ProductLookupEventArgs(item, CurrRow.LastPrice,
						CurrRow.QuantityToOrder);
					_Selections.Add(LookArg);
				}
			}
			// Done
			this.Close();
		}

		#endregion
	}
}
