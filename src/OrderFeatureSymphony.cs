/*
 * Adapts the shared order grid for the Symphony order method. Setup relabels spare Option columns
 * as box, bunch, stem and cost inputs and makes Quantity read-only. Edits to box counts or units
 * per box recompute Bunches. Edits to Bunches, STBU or BNST recompute Stems and then set Quantity
 * to either stems or bunches, depending on BNST. During an order save, the instance keeps running
 * HB and QB totals: OrderSavingSetup zeroes them, OrderSavingDetail adds each detail row's values,
 * and OrderSaving turns them into order totals, so the caller must run these in that order.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DALROTIX;
using DALROTIX.Quick;

namespace DALROTIX
{

	/// <summary>
	/// Description of the Order method features class, for Symphony
	/// </summary>
	internal class OrderFeatureSymphony : OrderFeature
	{
        /// <summary>
        /// These per-instance running totals are valid only between OrderSavingSetup and
        /// OrderSaving.
        /// </summary>
        double totalHBBoxes = 0.0;
        double totalQBBoxes = 0.0;

		#region Setup

		/// <summary>
		/// Allocate worker objects and other setup
		/// </summary>
		public OrderFeatureSymphony(DALROTIX.Quick.TalvoRoParm inParm, TalvoRoForm inForm)
			: base(inParm, inForm)
		{
		}

		/// <summary>
		/// Setup columns
		/// </summary>
		protected override void InternalSetup()
		{
			base.InternalSetup();

			// Without a form, no columns are changed.
			if (workingOrderForm != null)
			{
				// turn on the new fields
				workingOrderForm.colOption001.Caption = "HB";
				// The Name set here is what every ColumnByName lookup in the event handlers and
				// calculations searches for. If setup is skipped, those lookups return no column.
				workingOrderForm.colOption001.Name = ColNameHB;
				workingOrderForm.colOption001.Visible = true;
				workingOrderForm.colOption001.VisibleIndex = 3;
				workingOrderForm.colOption001.OptionsColumn.AllowEdit = true;
				workingOrderForm.colOption001.OptionsColumn.ReadOnly = false;
				workingOrderForm.colOption001.OptionsColumn.AllowFocus = true;
				workingOrderForm.colOption001.DisplayFormat.FormatString = "n0";
				workingOrderForm.colOption001.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				// The shared numeric editor is used for the HB, QB, Units/Box and STBU cells.
				workingOrderForm.colOption001.ColumnEdit = workingOrderForm.repNumeric;
				workingOrderForm.colOption001.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				workingOrderForm.colOption001.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;

				workingOrderForm.colOption002.Caption = "QB";
				workingOrderForm.colOption002.Name = ColNameQB;
				workingOrderForm.colOption002.Visible = true;
				workingOrderForm.colOption002.VisibleIndex = 4;
				workingOrderForm.colOption002.OptionsColumn.AllowEdit = true;
				workingOrderForm.colOption002.OptionsColumn.ReadOnly = false;
				workingOrderForm.colOption002.OptionsColumn.AllowFocus = true;
				workingOrderForm.colOption002.DisplayFormat.FormatString = "n0";
				workingOrderForm.colOption002.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				workingOrderForm.colOption002.ColumnEdit = workingOrderForm.repNumeric;
				workingOrderForm.colOption002.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				workingOrderForm.colOption002.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;

                workingOrderForm.colOption009.Caption = "Special Label";
                workingOrderForm.colOption009.Name = ColNameSpecialLabel;
                workingOrderForm.colOption009.Visible = true;
                workingOrderForm.colOption009.VisibleIndex = 5;
                workingOrderForm.colOption009.OptionsColumn.AllowEdit = true;
                workingOrderForm.colOption009.OptionsColumn.ReadOnly = false;
                workingOrderForm.colOption009.OptionsColumn.AllowFocus = true;

				workingOrderForm.colOption003.Caption = "Units/Box";
				workingOrderForm.colOption003.Name = ColNameUnitsBox;
				workingOrderForm.colOption003.Visible = true;
				workingOrderForm.colOption003.VisibleIndex = 6;
				workingOrderForm.colOption003.OptionsColumn.AllowEdit = true;
				workingOrderForm.colOption003.OptionsColumn.ReadOnly = false;
				workingOrderForm.colOption003.OptionsColumn.AllowFocus = true;
				workingOrderForm.colOption003.DisplayFormat.FormatString = "n0";
				workingOrderForm.colOption003.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				workingOrderForm.colOption003.ColumnEdit = workingOrderForm.repNumeric;
				workingOrderForm.colOption003.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				workingOrderForm.colOption003.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;

				workingOrderForm.colOption008.Caption = "Bunches";
				workingOrderForm.colOption008.Name = ColNameBunches;
				workingOrderForm.colOption008.Visible = true;
				workingOrderForm.colOption008.VisibleIndex = 7;
				// Bunches is computed by calcBunches, so users cannot edit or focus it.
				workingOrderForm.colOption008.OptionsColumn.AllowEdit = false;
				workingOrderForm.colOption008.OptionsColumn.ReadOnly = true;
				workingOrderForm.colOption008.OptionsColumn.AllowFocus = false;
				workingOrderForm.colOption008.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				workingOrderForm.colOption008.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;

				workingOrderForm.colOption007.Caption = "Stems";
				workingOrderForm.colOption007.Name = ColNameStems;
				workingOrderForm.colOption007.Visible = true;
				// A VisibleIndex of 10 places Stems after BNST (8) and STBU (9).
				workingOrderForm.colOption007.VisibleIndex = 10;
				workingOrderForm.colOption007.OptionsColumn.AllowEdit = false;
				workingOrderForm.colOption007.OptionsColumn.ReadOnly = true;
				workingOrderForm.colOption007.OptionsColumn.AllowFocus = false;
				workingOrderForm.colOption007.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				workingOrderForm.colOption007.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;

				workingOrderForm.colOption004.Caption = "BNST";
				workingOrderForm.colOption004.Name = ColNameBNST;
				workingOrderForm.colOption004.Visible = true;
				workingOrderForm.colOption004.VisibleIndex = 8;
				workingOrderForm.colOption004.OptionsColumn.AllowEdit = true;
				workingOrderForm.colOption004.OptionsColumn.ReadOnly = false;
				workingOrderForm.colOption004.OptionsColumn.AllowFocus = true;
				workingOrderForm.colOption004.ColumnEdit = workingOrderForm.editComboBox;
				// The BNST combo offers only the BN and ST values that calcStems compares against.
				workingOrderForm.editComboBox.Items.AddRange(new object[] { BNST_BN, BNST_ST });

				workingOrderForm.colOption005.Caption = "STBU";
				workingOrderForm.colOption005.Name = ColNameSTBU;
				workingOrderForm.colOption005.Visible = true;
				workingOrderForm.colOption005.VisibleIndex = 9;
				workingOrderForm.colOption005.OptionsColumn.AllowEdit = true;
				workingOrderForm.colOption005.OptionsColumn.ReadOnly = false;
				workingOrderForm.colOption005.OptionsColumn.AllowFocus = true;
				workingOrderForm.colOption005.ColumnEdit = workingOrderForm.repNumeric;
				workingOrderForm.colOption005.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				workingOrderForm.colOption005.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;

                // Calculated Qty
				workingOrderForm.colQuantity.Caption = "Calc Qty";
				// Quantity is filled by calcStems from bunches or stems, so it is locked.
				workingOrderForm.colQuantity.VisibleIndex = 20;
				workingOrderForm.colQuantity.OptionsColumn.AllowEdit = false;
				workingOrderForm.colQuantity.OptionsColumn.ReadOnly = true;
				workingOrderForm.colQuantity.OptionsColumn.AllowFocus = false;

                // Our Cost
				workingOrderForm.colOption006.Caption = "Cost";
				workingOrderForm.colOption006.Name = ColNameCost;
				workingOrderForm.colOption006.Visible = true;
				workingOrderForm.colOption006.VisibleIndex = 22;
				workingOrderForm.colOption006.OptionsColumn.AllowEdit = true;
				workingOrderForm.colOption006.OptionsColumn.ReadOnly = false;
				workingOrderForm.colOption006.OptionsColumn.AllowFocus = true;
				// The cost cell uses the form's price editor. NewItemUpdate fills it from the
				// item's purchase cost.
				workingOrderForm.colOption006.ColumnEdit = workingOrderForm.editPrice;
				workingOrderForm.colOption006.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;

                // Price
                workingOrderForm.colRate.Caption = "Price";
                // The Rate column is shown under the caption Price.
                workingOrderForm.colRate.VisibleIndex = 24;

                // Our Total
                workingOrderForm.colAmount.Caption = "Total";
                workingOrderForm.colAmount.VisibleIndex = 40;
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Handle events that modify the selected value
		/// </summary>
		protected internal override void OtherCellValuesChanged(GridView localView, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			// HB, QB and Units/Box all feed Bunches; Bunches, STBU and BNST feed Stems and Quantity.
			if (e.Column.Name == ColNameHB)
			{
				calcBunches(localView, e);
			}
			else if (e.Column.Name == ColNameQB)
			{
				calcBunches(localView, e);
			}
			else if (e.Column.Name == ColNameUnitsBox)
			{
				calcBunches(localView, e);
			}
			else if (e.Column.Name == ColNameBunches)
			{
				// Columns are matched by Name, not by field name, so these branches depend on the
				// names assigned in InternalSetup.
				calcStems(localView, e);
			}
			else if (e.Column.Name == ColNameSTBU || e.Column.Name == ColNameBNST)
			{
				calcStems(localView, e);
			}
		}

		/// <summary>
		/// Set custom options on new detail row
		/// </summary>
		protected internal override void InitNewRow(GridView rowview, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
		{
            // Default BNST to Bunches rather than Stems
            rowview.SetRowCellValue(e.RowHandle, rowview.Columns.ColumnByName(ColNameBNST), BNST_BN);
		}

        protected internal override void ExtendDetailRow(DALROTIX.Quick.Item workItem, DALROTIX.Quick.OrderDetail looprow, OrderLines.DetailDataRow workRow)
        {
        }

		protected internal override void NewItemUpdate(GridView localView, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e, DALROTIX.Quick.Item workItem)
		{
			// The line cost is filled from the chosen item's purchase cost.
			localView.SetRowCellValue(e.RowHandle, localView.Columns.ColumnByName(ColNameCost), workItem.PurchaseCost);
		}

		protected internal override void OrderSavingSetup(dtaOrder.OrderDataRow workRow, DALROTIX.Quick.Order workOrder)
        {
            // Without this reset, totals from an earlier save on the same instance would carry
            // into this one.
            totalHBBoxes = totalQBBoxes = 0.0;
        }

		protected internal override void OrderSaving(dtaOrder.OrderDataRow workRow, DALROTIX.Quick.Order workOrder)
        {
            // HB totals are divided by 2 and QB totals by 4, then each is passed through Rounding
            // (Full, 2). For example, 6 HB gives 3.00 and 6 QB gives 1.50, so UserCustom003 is
            // 4.50.
            workRow.UserCustom001 = DALROTIXConvert.Rounding(enRoundingType.Full, 2, totalHBBoxes / 2.0);
            workRow.UserCustom002 = DALROTIXConvert.Rounding(enRoundingType.Full, 2, totalQBBoxes / 4.0);
            workRow.UserCustom003 = workRow.UserCustom001 + workRow.UserCustom002;

            // Any value other than "X", including empty, is stored as a single space. The two
            // option fields therefore end up as either "X" or " ".
            if (workRow.OrderOption004 != "X")
            {
                workRow.OrderOption004 = " ";
            }
            if (workRow.OrderOption005 != "X")
            {
                workRow.OrderOption005 = " ";
            }
        }

		protected internal override void OrderSavingDetail(dtaOrder.DetailDataRow DetailRow)
        {
            // This runs once per detail row, between OrderSavingSetup and OrderSaving.
            totalHBBoxes += DetailRow.DetailOptionNum001;
            totalQBBoxes += DetailRow.DetailOptionNum002;
        }

		#endregion

		#region Utility Functions

        private static void calcBunches(GridView localView, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DevExpress.XtraGrid.Columns.GridColumn colHB = localView.Columns.ColumnByName(ColNameHB);
            DevExpress.XtraGrid.Columns.GridColumn colQB = localView.Columns.ColumnByName(ColNameQB);
            DevExpress.XtraGrid.Columns.GridColumn colUnitsBox = localView.Columns.ColumnByName(ColNameUnitsBox);
            DevExpress.XtraGrid.Columns.GridColumn colBunches = localView.Columns.ColumnByName(ColNameBunches);

            double iHB = DALROTIXConvert.Double(localView.GetRowCellValue(e.RowHandle, colHB).ToString());
            double iQB = DALROTIXConvert.Double(localView.GetRowCellValue(e.RowHandle, colQB).ToString());
            double iUnitsBox = DALROTIXConvert.Double(localView.GetRowCellValue(e.RowHandle, colUnitsBox).ToString());

            // A missing, zero or negative Units/Box counts as 1, so Bunches becomes HB plus QB.
            if (iUnitsBox <= 0.0)
            {
                iUnitsBox = 1.0;
            }

            // For example, 2 HB plus 3 QB at 12 units per box gives 60 bunches. With Units/Box at
            // 0, the same boxes give 5.
            double bunches = DALROTIXConvert.Rounding(enRoundingType.Full, 2, (iHB + iQB) * iUnitsBox);
            localView.SetRowCellValue(e.RowHandle, colBunches, bunches);
        }

        private static void calcStems(GridView localView, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DevExpress.XtraGrid.Columns.GridColumn colBunches = localView.Columns.ColumnByName(ColNameBunches);
            DevExpress.XtraGrid.Columns.GridColumn colSTBU = localView.Columns.ColumnByName(ColNameSTBU);
            DevExpress.XtraGrid.Columns.GridColumn colStems = localView.Columns.ColumnByName(ColNameStems);

            double iBunches = DALROTIXConvert.Double(localView.GetRowCellValue(e.RowHandle, colBunches).ToString());
            double iSTBU = DALROTIXConvert.Double(localView.GetRowCellValue(e.RowHandle, colSTBU).ToString());

            // This value is not rounded. For example, 60 bunches at an STBU of 25 gives 1500
            // stems.
            double stems = iBunches * iSTBU;
            localView.SetRowCellValue(e.RowHandle, colStems, stems);

            // Set quantity column value
            DevExpress.XtraGrid.Columns.GridColumn colBNST = localView.Columns.ColumnByName(ColNameBNST);
            // ToString would throw on an empty BNST cell. InitNewRow sets BN on new rows, so new
            // rows have a value.
            string iBNST = localView.GetRowCellValue(e.RowHandle, colBNST).ToString();

            // Only "ST" selects stems. Any other BNST value, including blank, sets Quantity to the
            // bunch count.
            if (iBNST == BNST_ST)
            {
                localView.SetRowCellValue(e.RowHandle, "Quantity", stems);                
            }
            else
            {
                localView.SetRowCellValue(e.RowHandle, "Quantity", iBunches);
            }
        }

        #endregion

        public override void SaveRows(DALROTIX.Quick.TalvoRoParm companyParm, OrderLines.DetailDataRow workRow, DALROTIX.Quick.OrderDetail workDetail)
        {
            // No Symphony-specific fields are saved here. The base method handles everything.
            base.SaveRows(companyParm, workRow, workDetail);
        }

        /// <summary>
        /// These are the column Name values assigned in InternalSetup and searched for by
        /// ColumnByName.
        /// </summary>
        public static string ColNameCost { get { return "colCOST"; } }
        public static string ColNameSTBU { get { return "colSTBU"; } }
        public static string ColNameBNST { get { return "colBNST"; } }
        public static string ColNameUnitsBox { get { return "colUnitsBox"; } }
        public static string ColNameBunches { get { return "colBunches"; } }
        public static string ColNameHB { get { return "colHB"; } }
        public static string ColNameQB { get { return "colQB"; } }
        public static string ColNameSpecialLabel { get { return "colSpecialLabel"; } }
        public static string ColNameStems { get { return "colStems"; } }

        /// <summary>
        /// These are the two stored BNST values: BN makes Quantity count bunches, and ST makes it
        /// count stems.
        /// </summary>
        private static string BNST_BN { get { return "BN"; } }
        private static string BNST_ST { get { return "ST"; } }
    }
}
