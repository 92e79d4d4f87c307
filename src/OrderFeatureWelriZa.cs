/*
 * Adds per-pound marking and quantity-break repricing to an order grid. ExtendDetailRow sets a
 * row's ParmBool001 when the item's per-pound field is non-blank, both for loaded lines and,
 * through NewItemUpdate, for newly chosen items. InternalSetup turns on quantity breaks and
 * extended weight, then relabels three generic grid columns as Packaging, Per Lb and Lock and
 * names them with the static ColName constants. RowUpdated reads those named columns back: it sums
 * the quantities of per-pound rows, then reprices each unlocked row from its quantity-break table,
 * using that sum for per-pound rows and the row's own quantity otherwise.
 */
namespace DALROTIX
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using DALROTIX.Quick;


    using DevExpress.Utils;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Layout;
    using DevExpress.XtraGrid.Repository;


    /// <summary>
    /// Its behaviour comes through overrides of ExtendDetailRow, NewItemUpdate and InternalSetup,
    /// plus the static RowUpdated, which takes the grid view as its sender.
    /// </summary>
    internal class OrderFeatureWelriZa : OrderFeature
    {

        /// <summary>
        /// These are column names, not field names: RowUpdated finds columns with ColumnByName, so
        /// each value must match the Name assigned in InternalSetup.
        /// </summary>
        public static string ColNamePerLb
        {
            get { return "colPerLb"; }
        }

        public static string ColNameLock
        {
            get { return "colLock"; }
        }

        public static string ColNamePackaging
        {
            get { return "colPackaging"; }
        }

        public OrderFeatureWelriZa(TalvoRoParm inParm, TalvoRoForm inForm)
            : base(inParm, inForm)
        {

        }

        /// <summary>
        /// Only ParmBool001 is written and looprow is never read, which lets NewItemUpdate pass
        /// null for it. A null workItem leaves the row unchanged, and any exception is logged and
        /// swallowed.
        /// </summary>
        protected internal override void ExtendDetailRow(Item workItem, OrderDetail looprow, OrderLines.DetailDataRow workRow)
        {
            try
            {
                if (workItem != null)
                {
                    bool isPerLb = false;
                    // Any non-blank value in the field mapped by the WelriZaPerLb classification
                    // marks the item as sold per pound; a blank value leaves the flag false.
                    string perLbField = workItem.getField( companyParm.WelriZaPerLb.mapClassification() );
                    if (!DALROTIXConvert.IsBlank(perLbField))
                    {
                        isPerLb = true;
                    }

                    workRow.ParmBool001 = isPerLb;
                }
            }
            catch(Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError( ex.Message );
            }
        }

        /// <summary>A chosen item marks its line per-pound as an opened line is marked.</summary>
        protected internal override void NewItemUpdate(GridView localView, CellValueChangedEventArgs e, Item workItem)
        {
            // When workItem is non-null and the handle has no data row, the null row makes
            // ExtendDetailRow fail, and its catch logs the error.
            ExtendDetailRow(workItem, null, (OrderLines.DetailDataRow)localView.GetDataRow(e.RowHandle));
        }

        protected override void InternalSetup()
        {
            // These flags are set before the constructor's setup goes on, so its weight columns and
            // quantity-break tables are set up for every WelriZa order.
            UseQuantityBreaks = true;
            UseExtendedWeight = true;

            // The base setup runs after the two flags are set and before the column edits, so the
            // captions and options below are applied last.
            base.InternalSetup();

            // Without an order form, only the flags and the base setup take effect.
            if (workingOrderForm != null )
            {
                workingOrderForm.colOption002.Caption = "Packaging";
                // Each column takes its ColName constant as its name; RowUpdated finds the Per Lb
                // and Lock columns by those names.
                workingOrderForm.colOption002.Name = ColNamePackaging;
                workingOrderForm.colOption002.Visible = true;
                workingOrderForm.colOption002.VisibleIndex = 3;
                workingOrderForm.colOption002.OptionsColumn.AllowEdit = true;
                workingOrderForm.colOption002.OptionsColumn.ReadOnly = false;
                workingOrderForm.colOption002.OptionsColumn.AllowFocus = true;

                workingOrderForm.colParmBool001.Caption = "Per Lb";
                workingOrderForm.colParmBool001.Name = ColNamePerLb;
                workingOrderForm.colParmBool001.Visible = true;
                workingOrderForm.colParmBool001.VisibleIndex = 1;
                // Per Lb cannot be edited or focused, so its value comes only from
                // ExtendDetailRow; Lock stays editable, and a checked Lock keeps RowUpdated from
                // changing that row's rate.
                workingOrderForm.colParmBool001.OptionsColumn.AllowEdit = false;
                workingOrderForm.colParmBool001.OptionsColumn.ReadOnly = true;
                workingOrderForm.colParmBool001.OptionsColumn.AllowFocus = false;

                workingOrderForm.colParmBool002.Caption = "Lock";
                workingOrderForm.colParmBool002.Name = ColNameLock;
                workingOrderForm.colParmBool002.Visible = true;
                workingOrderForm.colParmBool002.VisibleIndex = 2;
                workingOrderForm.colParmBool002.OptionsColumn.AllowEdit = true;
                workingOrderForm.colParmBool002.OptionsColumn.ReadOnly = false;
                workingOrderForm.colParmBool002.OptionsColumn.AllowFocus = true;

                workingOrderForm.colExtWeight.Caption="Per Lb Weight";

            }
        }


        /// <summary>
        /// Walks the breaks in the list's key order and stops at the first one whose Quantity
        /// exceeds quantity. Each break passed replaces the price with its rounded Price, so the
        /// last one passed wins. Example: breaks at 10 and 50 with quantity 30 take the 10 price.
        /// An empty list, or a quantity below the first break, returns startPrice unrounded with
        /// isUpdated false.
        /// </summary>
        static double CalculateQtyPrice( string itemRef, double startPrice, double quantity, ParmletValue roundingParm, out bool isUpdated )
        {
            isUpdated = false;
            double selectedPrice = startPrice;
            SortedList<double, XPOQtyBreak> inList = XPOQtyBreak.GetQtyBreak(itemRef);

            if (inList.Count > 0)
            {
                for (int i = 0; i < inList.Count; i++)
                {
                    XPOQtyBreak qtyItem = inList.Values[i];
                    if (quantity < qtyItem.Quantity)
                    {
                        break;
                    }

                    selectedPrice = DALROTIXConvert.Rounding( roundingParm, qtyItem.Price);
                    isUpdated = true;
                }
            }

            // Every call is logged, whether or not a break applied.
            string displayMsg = string.Format("start price {0}  quantity {1} resultprice {2} Item {3}", startPrice, quantity, selectedPrice, itemRef);
            DALROTIXInfo.CurrentLogger.logInfo( displayMsg);
            return selectedPrice;
        }

        /// <summary>
        /// Calculate the total quantity of Per Lb
        /// QtyPriceBreak when not Per Lb.
        /// Set the price as well.
        /// </summary>
        /// <returns>totalQuantity</returns>
        public static double RowUpdated(object sender, TalvoRoParm companyParm, DALROTIXDatasetItem itemData)
        {
            bool isUpdated;
            double priceValue;
            double totalQuantity = 0;
            GridView view = (GridView)sender;

            try
            {

                // Loop indexes are used directly as row handles, which for data rows run from 0 to
                // DataRowCount - 1.
                int rowCount = view.DataRowCount;


                DevExpress.XtraGrid.Columns.GridColumn colPerLb = view.Columns.ColumnByName(ColNamePerLb);
                DevExpress.XtraGrid.Columns.GridColumn colQuantity = view.Columns.ColumnByFieldName("Quantity");
                GridColumn colLock = view.Columns.ColumnByName(ColNameLock);

                for (int i = 0; i < rowCount; i++)
                {
                    bool perLb = Convert.ToBoolean( view.GetRowCellValue(i, colPerLb) );

                    if (perLb)
                    {
                        // Example: per-pound rows of 12 and 8 plus a regular row of 5 give
                        // totalQuantity 20, and each per-pound row is then priced against 20.
                        totalQuantity += Convert.ToDouble(view.GetRowCellValue(i, colQuantity));
                    }
                }

 
                // The grid must have columns named colRate and colItemRef, or the lookups and cell
                // reads below fail into the inner catch.
                GridColumn colRate = view.Columns.ColumnByName("colRate");
                GridColumn colItemRef = view.Columns.ColumnByName("colItemRef");

                // The inner catch logs the error and stops repricing the remaining rowCount. The
                // per-pound total is still returned.
                try
                {

                    for (int i = 0; i < rowCount; i++)
                    {
                        string itemRef = Convert.ToString(view.GetRowCellValue(i, colItemRef));
                        Item item;

                        // With quantity-break classes enabled, the break table is keyed by the
                        // item's mapped field rather than its own ref; an item not found in
                        // SortList keeps the raw ref.
                        if (companyParm.quantityBreakClass.Enabled)
                        {
                            item=Item.ListFind( itemRef, itemData.SortList );
                            if (item!=null)
                            {
                                itemRef = item.getField( companyParm.quantityBreakClass.MAP );
                            }
                        }

                        double rate = Convert.ToDouble(view.GetRowCellValue(i, colRate));
                        priceValue = rate;
                        bool perLb = Convert.ToBoolean(view.GetRowCellValue(i, colPerLb));
                        bool isLocked = Convert.ToBoolean(view.GetRowCellValue(i, colLock));

                        // A locked row keeps its rate. isUpdated is cleared here so the write
                        // check below has a value for this row.
                        if (isLocked)
                        {
                            isUpdated = false;
                        }
                        else
                        {

                            if (perLb)
                            {
                                // Per-pound rows share the combined per-pound quantity, so
                                // together they can reach a break that none reaches alone.
                                priceValue = CalculateQtyPrice(itemRef, rate, totalQuantity, companyParm.priceRounding, out isUpdated);
                            }
                            else
                            {
                                priceValue = CalculateQtyPrice(itemRef, rate, Convert.ToDouble(view.GetRowCellValue(i, colQuantity)),  companyParm.priceRounding, out isUpdated);
                            }
                        }

                        if (isUpdated)
                        {
                            view.SetRowCellValue(i, colRate, priceValue);
                        }
                    }
                }
                catch (Exception ex)
                {
                    DALROTIXInfo.CurrentLogger.logError( ex.Message );
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError( ex.Message );
            }

            // This is returned even when repricing failed; if the first loop threw, it holds the
            // sum reached before the error.
            return totalQuantity;
        }

    }





}
