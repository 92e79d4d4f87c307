/*
 * Adds per-line grid arithmetic and save mapping for the Bravedex order method on top of the
 * shared order feature. Grid edits enter through BravedexCellValueChanged, which sends each
 * changed field down a chain: pieces times square feet gives Quantity, Quantity times the system
 * price gives the extension, and the price less the discount fraction gives Rate before the form's
 * amount update runs. NewItem fills in square feet and price when an item is chosen. SaveRows
 * copies the discount, extension, price, pieces and square-feet cells into the detail's mapped
 * local fields.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DALROTIX.Quick;

namespace DALROTIX
{

	/// <summary>
	/// Description of the Order method features class, for Bravedex
	/// </summary>
	public class OrderFeatureBravedex : OrderFeature
    {

		#region Setup

		/// <summary>
		/// Allocate worker objects and other setup
		/// </summary>
		public OrderFeatureBravedex(DALROTIX.Quick.TalvoRoParm inParm, TalvoRoForm inForm)
			: base(inParm, inForm)
		{
		}

		/// <summary>
		/// Bravedex lines are not priced from price levels
		/// </summary>
		protected override void InternalSetup()
		{
           base.InternalSetup();
			// Assigned after the base setup, so any value the base sets here is replaced.
			UsePriceLevels = false;
		}

		#endregion

		protected internal override void ExtendDetailRow(DALROTIX.Quick.Item workItem, DALROTIX.Quick.OrderDetail looprow, OrderLines.DetailDataRow workRow)
        {
            // Other1 is the one value this override copies from the stored detail into the grid
            // row.
            workRow.Other1 = looprow.Other1;
        }

		public override void SaveRows(DALROTIX.Quick.TalvoRoParm companyParm, OrderLines.DetailDataRow workRow, DALROTIX.Quick.OrderDetail workDetail) 
		{
			// Discount
			if (workRow.Option005 == "")
			{
				// A blank discount cell is saved as "0" instead of an empty string.
				workRow.Option005 = "0";
			}
			String errorText;
			// Each mapped field is updated and checked on its own. The failure branch only passes
			// the text to DetailError and has no early return, so the following fields are still
			// attempted unless DetailError throws. Option005 holds the discount, Option004 the
			// extension, Option003 the price, Option001 the pieces and Option002 the square feet.
			if (!workDetail.updateLocalField(companyParm.BravedexDiscount.mapClassification(), workRow.Option005, out errorText))
			{
				OrderFeature.DetailError(errorText);
			}

			// Extension - not viewable!
			if (!workDetail.updateLocalField(companyParm.BravedexExtension.mapClassification(), workRow.Option004, out errorText))
			{
				OrderFeature.DetailError(errorText);
			}

			// System price	
			if (!workDetail.updateLocalField(companyParm.BravedexPrice.mapClassification(), workRow.Option003, out errorText))
			{
				OrderFeature.DetailError(errorText);
			}

			// Pieces in a box
			if (!workDetail.updateLocalField(companyParm.BravedexQtyShip.mapClassification(), workRow.Option001, out errorText))
			{
				OrderFeature.DetailError(errorText);
			}

			// Sq ft
			if (!workDetail.updateLocalField(companyParm.BravedexSqFt.mapClassification(), workRow.Option002, out errorText))
			{
				OrderFeature.DetailError(errorText);
			}
		}

		public static void BravedexRecalcTotalUnits(DevExpress.XtraGrid.Views.Grid.GridView localView, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Calling ToString on an empty cell would throw. When this runs from
            // BravedexCellValueChanged, that exception is caught and logged there.
            double pieces = DALROTIXConvert.Double(localView.GetRowCellValue(e.RowHandle, localView.Columns.ColumnByFieldName("Option001")).ToString());
            double squareFeet = DALROTIXConvert.Double(localView.GetRowCellValue(e.RowHandle, localView.Columns.ColumnByFieldName("Option002")).ToString());
            // For example, 12 pieces at 15.5 sq ft gives a Quantity of 186.00.
            double quantity = System.Math.Round(pieces * squareFeet, 2);
            localView.SetFocusedRowCellValue(localView.Columns.ColumnByFieldName("Quantity"), quantity);
        }

        public static void BravedexRecalcExtension(DevExpress.XtraGrid.Views.Grid.GridView localView, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            double quantity = DALROTIXConvert.Double(localView.GetRowCellValue(e.RowHandle, localView.Columns.ColumnByFieldName("Quantity")).ToString());
            double price = DALROTIXConvert.Double(localView.GetRowCellValue(e.RowHandle, localView.Columns.ColumnByFieldName("Option003")).ToString());
            // For example, a quantity of 186 at a price of 2.35 gives an extension of 437.10.
            double extension = System.Math.Round(quantity * price, 2);
            localView.SetFocusedRowCellValue(localView.Columns.ColumnByFieldName("Option004"), extension);

            // Rate and amount are refreshed after every extension change, so a price edit updates
            // all three values.
            BravedexRecalcAmount(localView, e);
        }

        public static void BravedexRecalcAmount(DevExpress.XtraGrid.Views.Grid.GridView localView, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            double price = DALROTIXConvert.Double(localView.GetRowCellValue(e.RowHandle, localView.Columns.ColumnByFieldName("Option003")).ToString());
            double discount = DALROTIXConvert.Double(localView.GetRowCellValue(e.RowHandle, localView.Columns.ColumnByFieldName("Option005")).ToString());
            // The discount is applied as a fraction and the result is rounded to 5 places. For
            // example, a price of 10 with a discount of 0.15 gives a rate of 8.5.
            double rate = System.Math.Round(price - (price * discount), 5);
            localView.SetFocusedRowCellValue(localView.Columns.ColumnByFieldName("Rate"), rate);

            // The form's amount update runs only after the new Rate has been written.
            TalvoRoForm.updateAmount(localView, e);
        }

		public static void BravedexCellValueChanged(DevExpress.XtraGrid.Views.Grid.GridView localView, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) 
		{
			// Any exception in the recalculation is logged by its message only. The cell edit
			// itself is left in place.
			try
			{
                if (e.Column.FieldName == "Parm001")
                {
                    double numUnits = DALROTIXConvert.Double(localView.GetRowCellValue(e.RowHandle, localView.Columns.ColumnByFieldName("Option001")).ToString());
                    // Split(null) splits on whitespace. The first word that counts as numeric is
                    // copied into Option001 as text, so "Box of 24 tiles" sets it to "24".
                    string[] words = e.Value.ToString().Split(null);
                    foreach (string word in words)
                    {
                        if (DALROTIXConvert.IsNumeric(word))
                        {
                            localView.SetFocusedRowCellValue(localView.Columns.ColumnByFieldName("Option001"), word);
                            break;
                        }
                    }
                }

                // Only one branch runs for each change. Option001 and Option002 rebuild Quantity.
                // Quantity and Option003 rebuild the extension, which also rebuilds the rate.
                // Option005 rebuilds only the rate and amount.
                if (e.Column.FieldName == "Option001")
                {
                    BravedexRecalcTotalUnits(localView, e);
                }
                else if (e.Column.FieldName == "Option002")
                {
                    BravedexRecalcTotalUnits(localView, e);
                }
                else if (e.Column.FieldName == "Quantity")
                {
                    BravedexRecalcExtension(localView, e);
                }
                else if (e.Column.FieldName == "Option003")
                {
                    BravedexRecalcExtension(localView, e);
                }
                else if (e.Column.FieldName == "Option005")
				{
                    BravedexRecalcAmount(localView, e);
				}
			}
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
			}
		}

		public static void NewItem(DALROTIX.Quick.TalvoRoParm companyParm, DevExpress.XtraGrid.Views.Grid.GridView localView, DALROTIX.Quick.Item workItem) 
		{
			// Square feet comes from the item field mapped by BravedexSqFt, and the price comes
			// from the item's sales price.
			localView.SetFocusedRowCellValue(localView.Columns.ColumnByFieldName("Option002"), workItem.getField(companyParm.BravedexSqFt.MAP));
            localView.SetFocusedRowCellValue(localView.Columns.ColumnByFieldName("Option003"), workItem.SalesPrice);
        }

    }
}
