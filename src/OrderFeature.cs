/*
 * Adds per-company order-entry behavior to an order form. It controls which detail grid columns
 * are shown, how line prices and amounts are worked out, how item custom option fields move
 * between grid rows and order details, how history lookups add lines, and how a sales order is
 * split into one purchase order per vendor. SetOrderFeature chooses a subclass from company flags,
 * or falls back to this base class. The constructor reads the company flags, then runs
 * InternalSetup, then sets up columns, then sets up quantity-break and special-pricing data if it
 * is not yet available. The protected internal virtual methods are empty hooks that subclasses
 * override to act at form and row events, all sharing companyParm and workingOrderForm.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using DALROTIX.Quick;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Columns.Implementation;
using DevExpress.XtraGrid.Columns.ViewInfo;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.Events;
using DevExpress.XtraEditors.Repository;

namespace DALROTIX
{
    /// <summary>
    /// Base order behavior, used as is when SetOrderFeature finds none of its company flags
    /// enabled. Subclasses override the virtual pricing, setup and hook methods.
    /// </summary>
    public class OrderFeature
    {
        //==========================   Constructors   =============================
        protected DALROTIX.Quick.TalvoRoParm companyParm;
        /// <summary>
        /// May be null. InternalSetup, EnableWeightCols and EnableVendorCol check it first and then
        /// leave the form untouched.
        /// </summary>
        protected TalvoRoForm workingOrderForm;
        /// <summary>
        /// The Use* flags are copied from companyParm once, here, so later changes to those
        /// parmlets do not reach this object. InternalSetup is virtual and called from this
        /// constructor, so a subclass override runs before the subclass constructor body. The
        /// static data setups are skipped once DataAvailable reports true, so only the first
        /// feature created pays for them.
        /// </summary>
        public OrderFeature(DALROTIX.Quick.TalvoRoParm inParm, TalvoRoForm inForm)
        {
            companyParm = inParm;
            workingOrderForm = inForm;
            UseQuantityBreaks = companyParm.quantityBreaks.Enabled;
            UseExtendedWeight = companyParm.ExtendedWeight.Enabled;
            UseCustomerSpecialPricing = companyParm.customerSpecialPricing.Enabled;
            // Price levels are always switched on in the base class. The pricing code in
            // CalculatePrice relies on a variant's own setup to turn them off.
            UsePriceLevels = true;

            InternalSetup();
            if (UseExtendedWeight)
            {
                EnableWeightCols();
            }
            EnableVendorCol();
            // Quantity-break data is set up only when breaks are in use and the shared data is not
            // available yet.
            if (UseQuantityBreaks && !XPOQtyBreak.DataAvailable)
            {
                XPOQtyBreak.dbSetup(companyParm);
            }
            if (UseCustomerSpecialPricing && !XPOCustomerSpecialPricing.DataAvailable)
            {
                XPOCustomerSpecialPricing.dbSetup(companyParm);
            }
        }
        /// <summary>
        /// Set from the form in InternalSetup. It stays null when no form was given.
        /// </summary>
        public XtraTabPage tabDetailWorking {get; protected set;}
        public GridView gridViewDetailWorking { get; protected set; }
        public bool UsePriceLevels {get; protected set;}
        public bool UseQuantityBreaks {get; protected set;}
        public bool UseExtendedWeight {get; protected set;}
        public bool UseCustomerSpecialPricing {get; protected set;}

        /// <summary>
        /// Copies the form's detail tab and detail grid view into the working properties. With a
        /// null form, both properties keep their default null.
        /// </summary>
        protected virtual void InternalSetup()
        {
            if (null!= workingOrderForm)
            {
                tabDetailWorking = workingOrderForm.tabDetail;
                gridViewDetailWorking = workingOrderForm.gridviewDetail;
            }
        }
        /// <summary>
        /// Returns only the enabled customer options, keyed by the same keys as
        /// companyParm.CustomerOption. The list is empty when none are enabled.
        /// </summary>
        public virtual SortedList<int, ParmletScreenCustom>  CustomerCustomFields()
        {
            SortedList<int, ParmletScreenCustom>  FieldList = new  SortedList<int, ParmletScreenCustom>();
            foreach (KeyValuePair<int, ParmletScreenCustom> item in companyParm.CustomerOption)
            {
                if (item.Value.Enabled)
                {
                    FieldList.Add(item.Key, item.Value);
                }
            }
            return FieldList;
        }
        /// <summary>
        /// Shows the extended-weight column directly to the left of Amount. For example, if Amount
        /// has VisibleIndex 6, the weight column is given index 5.
        /// </summary>
        protected void EnableWeightCols()
        {
            if (null != workingOrderForm)
            {
                workingOrderForm.colExtWeight.Visible = true;
                workingOrderForm.colExtWeight.VisibleIndex = workingOrderForm.colAmount.VisibleIndex - 1;
            }
        }
        /// <summary>
        /// Only shows the vendor column, and only when purchasing per line is enabled. Nothing here
        /// hides it again.
        /// </summary>
        protected void EnableVendorCol()
        {
            if (null != workingOrderForm && companyParm.PurchaseEveryLine.Enabled)
            {
                workingOrderForm.colVendor.Visible = true;
            }
        }

        /// <summary>
        /// Builds the map list with enabled customer options first, then enabled item options. When
        /// nothing is enabled, SetCustomFieldMaps on workObject is not called, so its existing maps
        /// stay as they were.
        /// </summary>
        public void SetCustomFieldMaps(BaseFileObject workObject)
        {
            List<ParmletScreenCustom> MapList = new List<ParmletScreenCustom>();
            foreach (KeyValuePair<int, ParmletScreenCustom> item in companyParm.CustomerOption)
            {
                if (item.Value.Enabled)
                {
                    MapList.Add(item.Value);
                }
            }
            foreach (KeyValuePair<int, ParmletScreenCustom> item in companyParm.ItemOption)
            {
                if (item.Value.Enabled)
                {
                    MapList.Add(item.Value);
                }
            }
            if (MapList.Count > 0)
            {
                workObject.SetCustomFieldMaps(MapList.ToArray());
            }
        }
        /// <summary>
        /// Rounds to two decimals using Math.Round's default to-even rule for midpoints. For
        /// example, quantity 1 at price 0.125 gives 0.12, not 0.13.
        /// </summary>
        public virtual double CalculateAmount(double quantity, double price)
        {
            return System.Math.Round(quantity * price, 2);
        }
        /// <summary>
        /// Tries the sources in a fixed order: customer special price, then customer price level,
        /// then quantity breaks. The first source that changes the price returns it, rounded by
        /// roundingParmlet. PriceModifier then names that source ("Special", the level's FullName
        /// or "Quantity Break"), and isUpdated is true. If none applies, the start price is rounded
        /// and returned with "List" and isUpdated false. workCustomer is dereferenced whenever
        /// special pricing or price levels are on.
        /// </summary>
        public virtual double CalculatePrice(string itemRef, double startPrice, 
                                 Customer workCustomer, double quantity, DALROTIXDatasetItem itemData, ParmletValue roundingParmlet, 
                                 bool isNewItem, out bool isUpdated, out string PriceModifier)
        {
            isUpdated = false;
            PriceModifier = "List";
            if (UseCustomerSpecialPricing)
            {
                // GetCustomerPrice sets isUpdated through its out parameter. When it stays false,
                // newPrice is ignored and the price levels are tried next.
                double newPrice = XPOCustomerSpecialPricing.GetCustomerPrice(startPrice, workCustomer.FullName, itemRef, out isUpdated);
                if (isUpdated)
                {
                    DALROTIXInfo.CurrentLogger.logInfo(string.Format("start price {0}  Customer Special Price {1} Item {2}", startPrice, newPrice, itemRef));
                    PriceModifier = "Special";
                    return DALROTIXConvert.Rounding(roundingParmlet, newPrice);
                }
            }
            // UsePriceLevels is on from the constructor unless a variant's setup turns it off;
            // while it is on, a matching customer price level is checked.
            if (UsePriceLevels)
            {
                // A fresh PriceLevel is looked up on every call, by exact match on the customer's
                // PriceLevel value.
                PriceLevel workPriceLevel = new PriceLevel(companyParm.CurrentSession);
                if (workPriceLevel.Find(new Filter(enFilterType.fltMatches, workCustomer.PriceLevel)))
                {
                    // Existing lines under a fixed-percentage level keep their start price. This
                    // value is returned unrounded, with isUpdated false and PriceModifier still
                    // "List", and quantity breaks are not tried.
                    if (!isNewItem && workPriceLevel.IsFixedPercentage)
                    {
                        DALROTIXInfo.CurrentLogger.logInfo(string.Format("start price {0}  price level {1} do not change as is old item {2}", 
                            startPrice, workPriceLevel.FullName, itemRef));
                        return startPrice;
                    }
                    double newPrice = 0.0;
                    // When Price returns false, no level price applies and control falls through
                    // to the quantity breaks.
                    if (workPriceLevel.Price(startPrice, itemRef, out newPrice))
                    {
                        isUpdated = true;
                        DALROTIXInfo.CurrentLogger.logInfo(string.Format("start price {0}  price level {1} resultprice {2} Item {3}", startPrice, workPriceLevel.FullName, newPrice, itemRef));
                        PriceModifier = workPriceLevel.FullName;
                        return DALROTIXConvert.Rounding(roundingParmlet, newPrice); 
                    }
                }
            }
            if (UseQuantityBreaks)
            {
                // The breaks are walked in the SortedList's key order. Each break whose Quantity
                // is at or below the ordered quantity replaces the price, and the walk stops at
                // the first break that is not reached. For example, breaks (10 at 9.00) and (50 at
                // 8.00) with quantity 30 give 9.00. With quantity 5, the start price is kept.
                SortedList<double, XPOQtyBreak> workBreaks = XPOQtyBreak.GetQtyBreak(itemRef);
                if (workBreaks.Count > 0)
                {
                    double newPrice = startPrice;
                    for (int i = 0; i < workBreaks.Count; i++)
                    {
                        XPOQtyBreak workBreak = workBreaks.Values[i];
                        if (quantity >= workBreak.Quantity)
                        {
                            newPrice = workBreak.Price;
                        }
                        else
                        {
                            break; // the quantity is not in this break
                        }
                    }
                    // A break price equal to the start price counts as no change. The code then
                    // falls through to the final rounding, which gives the same value with "List"
                    // and isUpdated false.
                    if (newPrice != startPrice)
                    {
                        isUpdated = true;
                        DALROTIXInfo.CurrentLogger.logInfo(string.Format("start price {0}  Quantity {1} resultprice {2} Item {3}", startPrice, quantity, newPrice, itemRef));
                        PriceModifier = "Quantity Break";
                        return DALROTIXConvert.Rounding(roundingParmlet, newPrice); 
                    }
                }
            }
            return DALROTIXConvert.Rounding(roundingParmlet, startPrice);
        }

        /// <summary>
        /// The companyParm parameter hides the field of the same name, so the option list comes
        /// from the argument. For each enabled item option, OptionNumber picks which of the row's
        /// Option001 to Option015 values is written into the detail field. A number outside 1 to 15
        /// writes nothing. Each failed write is logged through DetailError and the loop goes on, so
        /// one bad field does not stop the others.
        /// </summary>
        public virtual void SaveRows(DALROTIX.Quick.TalvoRoParm companyParm,
                                     OrderLines.DetailDataRow workRow, 
                                     DALROTIX.Quick.OrderDetail workDetail)
        {
            string tempError;
            foreach (KeyValuePair<int, ParmletScreenCustom> item in companyParm.ItemOption)
            {
                if (item.Value.Enabled)
                {
                    if (1 == item.Value.OptionNumber &&
                        !workDetail.updateLocalField(item.Value.mapClassification(), workRow.Option001, out tempError))
                    {
                        DetailError(tempError);
                    }
                    if (2 == item.Value.OptionNumber &&
                        !workDetail.updateLocalField(item.Value.mapClassification(), workRow.Option002, out tempError))
                    {
                        DetailError(tempError);
                    }
                    if (3 == item.Value.OptionNumber &&
                        !workDetail.updateLocalField(item.Value.mapClassification(), workRow.Option003, out tempError))
                    {
                        DetailError(tempError);
                    }
                    if (4 == item.Value.OptionNumber &&
                        !workDetail.updateLocalField(item.Value.mapClassification(), workRow.Option004, out tempError))
                    {
                        DetailError(tempError);
                    }
                    if (5 == item.Value.OptionNumber &&
                        !workDetail.updateLocalField(item.Value.mapClassification(), workRow.Option005, out tempError))
                    {
                        DetailError(tempError);
                    }
                    if (6 == item.Value.OptionNumber &&
                        !workDetail.updateLocalField(item.Value.mapClassification(), workRow.Option006, out tempError))
                    {
                        DetailError(tempError);
                    }
                    if (7 == item.Value.OptionNumber &&
                        !workDetail.updateLocalField(item.Value.mapClassification(), workRow.Option007, out tempError))
                    {
                        DetailError(tempError);
                    }
                    if (8 == item.Value.OptionNumber &&
                        !workDetail.updateLocalField(item.Value.mapClassification(), workRow.Option008, out tempError))
                    {
                        DetailError(tempError);
                    }
                    if (9 == item.Value.OptionNumber &&
                        !workDetail.updateLocalField(item.Value.mapClassification(), workRow.Option009, out tempError))
                    {
                        DetailError(tempError);
                    }
                    if (10 == item.Value.OptionNumber &&
                        !workDetail.updateLocalField(item.Value.mapClassification(), workRow.Option010, out tempError))
                    {
                        DetailError(tempError);
                    }
                    if (11 == item.Value.OptionNumber &&
                        !workDetail.updateLocalField(item.Value.mapClassification(), workRow.Option011, out tempError))
                    {
                        DetailError(tempError);
                    }
                    if (12 == item.Value.OptionNumber &&
                        !workDetail.updateLocalField(item.Value.mapClassification(), workRow.Option012, out tempError))
                    {
                        DetailError(tempError);
                    }
                    if (13 == item.Value.OptionNumber &&
                        !workDetail.updateLocalField(item.Value.mapClassification(), workRow.Option013, out tempError))
                    {
                        DetailError(tempError);
                    }
                    if (14 == item.Value.OptionNumber &&
                        !workDetail.updateLocalField(item.Value.mapClassification(), workRow.Option014, out tempError))
                    {
                        DetailError(tempError);
                    }
                    if (15 == item.Value.OptionNumber &&
                        !workDetail.updateLocalField(item.Value.mapClassification(), workRow.Option015, out tempError))
                    {
                        DetailError(tempError);
                    }
                }
            }
        }
        #region virtual methods from OrderForm
        /// <summary>
        /// Empty in the base class. A subclass overrides this to react to grid cell changes other
        /// than those the form handles itself.
        /// </summary>
        protected internal virtual void OtherCellValuesChanged(GridView localView, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {}
        protected internal virtual void InitNewRow(GridView rowview, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {}
        /// <summary>
        /// OrderSavingSetup, OrderSaving and OrderSavingDetail are empty hooks for the order save
        /// steps. A subclass fills in only those it needs.
        /// </summary>
        protected internal virtual void OrderSavingSetup(dtaOrder.OrderDataRow workRow, Order workOrder)
        {}
        protected internal virtual void OrderSaving(dtaOrder.OrderDataRow workRow, Order workOrder)
        {}
        protected internal virtual void OrderSavingDetail(dtaOrder.DetailDataRow DetailRow)
        {}

        #endregion

        #region from OrderLines
        /// <summary>
        /// Opens the history lookup and turns the chosen history lines into new grid rows. It
        /// returns the last detail index used. When no locator is passed, one is built here and
        /// preloaded with history from the lookup horizon up to today.
        /// </summary>
        public int HistoryProcess(int DetailIndex, ProductLocate HistoryLocator, DALROTIXDatasetItem itemData, DALROTIX.Quick.Customer companyCustomer, OrderLines dsOrderLines)
        {
            if (null == HistoryLocator)
            {
                HistoryLocator = new ProductLocate(companyParm, itemData);
                HistoryLocator.FindCost = companyParm.LookupIncludeCost.Enabled;
                DateTime StartDate = Filter.OldestDate();
                // A horizon from 1 to 99 counts whole years back from today; for example, 3 starts
                // three years ago. Any other value, including 0 or text that does not convert,
                // keeps Filter.OldestDate() as the start date.
                int startHorizon = DALROTIXConvert.Int(companyParm.LookupHorizon.ParmValue);
                if (startHorizon >= 1 && startHorizon <= 99)
                {
                    StartDate = DateTime.Today.AddYears(startHorizon * -1);
                }
                Filter loadfilter = new Filter(StartDate, DateTime.Today);
                HistoryLocator.PreLoad(loadfilter);
            }
            using (ProductQuery HistoryForm = new ProductQuery(companyCustomer, HistoryLocator, companyParm, itemData))
            {
                HistoryForm.EnableSelectAll = true;
                // Each OK adds the single selected line and reopens the dialog, so several lines
                // can be picked one after another. Select-all adds every selection with a positive
                // quantity and returns at once. Any other dialog result ends the loop.
                while (HistoryForm.ShowDialog() == DialogResult.OK)
                {
                    if (HistoryForm.SelectedAll)
                    {
                        foreach (ProductLookup.ProductLookupEventArgs item in HistoryForm.Selections)
                        {
                            if (item.Quantity > 0)
                            {
                                DetailIndex = HistoryProcessLine(dsOrderLines, DetailIndex, item);
                            }
                        }
                        return DetailIndex;
                    }
                    else
                    {
                        DetailIndex = HistoryProcessLine(dsOrderLines, DetailIndex, HistoryForm.SelectedArg);
                    }
                }
            }
            return DetailIndex;
        }
        /// <summary>
        /// Builds a grid row from one lookup selection. Because of the pre-increment, the row gets
        /// the next index: with DetailIndex 4, the row gets Index 5 and 5 is returned. If reading
        /// the weight fails, the error is logged and the row is still added, without weight values.
        /// </summary>
        private int HistoryProcessLine(OrderLines dsOrderLines, int DetailIndex, ProductLookup.ProductLookupEventArgs foundArg)
        {
            OrderLines.DetailDataRow workRow = dsOrderLines.DetailData.NewDetailDataRow();
            workRow.ItemRef = foundArg.Selected.FullName;
            workRow.Description = foundArg.Selected.Description;
            workRow.Quantity = foundArg.Quantity.ToString();
            workRow.Rate = foundArg.Price.ToString();
            workRow.Amount = CalculateAmount(foundArg.Quantity, foundArg.Price).ToString();
            workRow.Index = ++DetailIndex;
            workRow.ItemType = foundArg.Selected.ItemType.ToString();
            if (UseExtendedWeight)
            {
                try
                {
                    workRow.UnitWeight = foundArg.Selected.getFieldDouble(companyParm.ExtendedWeight.mapClassification());
                    // The extended weight is unit weight times quantity. For example, 2.5 per unit
                    // times 4 gives 10.
                    workRow.CalcWeight = workRow.UnitWeight * foundArg.Quantity;
                }
                catch (System.Exception err)
                {
                    DALROTIXInfo.CurrentLogger.logError(err.Message);
                }
            }
            dsOrderLines.DetailData.AddDetailDataRow(workRow);
            return DetailIndex;
        }
        #endregion

        /// <summary>
        /// Checks the flags in a fixed order, and the first enabled one wins. If several are
        /// enabled, the earlier check decides. The GalbeVio flag creates OrderFeatureSymphony.
        /// </summary>
        public static OrderFeature SetOrderFeature(DALROTIX.Quick.TalvoRoParm incompanyParm, TalvoRoForm inForm)
        {
            if (incompanyParm.FENSANORSolutions.Enabled)
            {
                return new OrderFeatureFENSANOR(incompanyParm, inForm);
            }
            if (incompanyParm.BravedexGlass.Enabled)
            {
                return new OrderFeatureBravedex(incompanyParm, inForm);
            }
            if (incompanyParm.WelriZa.Enabled)
            {
                return new OrderFeatureWelriZa(incompanyParm, inForm);
            }
            if (incompanyParm.GalbeVio.Enabled)
            {
                return new OrderFeatureSymphony(incompanyParm, inForm);
            }
            return new OrderFeature(incompanyParm, inForm);
        }
        //==========================   Protected and Private before   =============================
        #region protected and private methods
        protected static void DetailError(string message)
        {
            // Only logs the message. Callers keep going after a failed custom field write.
            DALROTIXInfo.CurrentLogger.logError(string.Format("Cannot save order detail custom field: {0}", message));
        }
        #endregion
        #region from OrderLines
        /// <summary>
        /// Hook called by AddDetailRow after all base fields are filled and before the row is
        /// added, so an override can still change workRow. workItem may be null when the item was
        /// not found.
        /// </summary>
        protected internal virtual void ExtendDetailRow(Item workItem, OrderDetail looprow, OrderLines.DetailDataRow workRow)
        {}
        protected internal virtual void NewItemUpdate(DevExpress.XtraGrid.Views.Grid.GridView localView, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e, DALROTIX.Quick.Item workItem)
        {}

        /// <summary>
        /// Copies one saved order detail into a new grid row and returns the incremented index. It
        /// is static and takes the feature as an argument, so it reads that feature's companyParm
        /// and calls its ExtendDetailRow override.
        /// </summary>
        public static int AddDetailRow(OrderDetail looprow, int DetailIndex, 
            OrderFeature FormOrderFeature, DALROTIXDatasetItem itemData, Order companyOrder, 
            OrderLines dsOrderLines)
        {
            Item workItem = Item.ListFind(looprow.ItemRefName, itemData.SortList);
            OrderLines.DetailDataRow writeRow = dsOrderLines.DetailData.NewDetailDataRow();
            // The order's custom field maps are set on the detail before the CustomField and
            // getField reads below.
            looprow.SetCustomFieldMaps(companyOrder.GetCustomFieldMaps());
            writeRow.OrderID = looprow.OrderID;
            writeRow.TxnID = looprow.ID;
            writeRow.ItemRef = looprow.ItemRefName;
            writeRow.Description = looprow.Description;
            writeRow.Quantity = looprow.Quantity.ToString();
            // Rate defaults to "0.0" and RateType is left unset. A non-zero percent sets Percent.
            // A non-zero rate is checked second and overwrites it, so when both are non-zero, the
            // rate and RateType Rate win.
            writeRow.Rate = "0.0";
            if (0.0 != looprow.RatePercent)
            {
                writeRow.Rate = looprow.RatePercent.ToString();
                writeRow.RateType = enOrderRate.Percent.ToString();
            }
            if (0.0 != looprow.Rate)
            {
                writeRow.Rate = looprow.Rate.ToString();
                writeRow.RateType = enOrderRate.Rate.ToString();
            }
            writeRow.Class = looprow.Class;
            writeRow.Amount = looprow.Amount.ToString();
            writeRow.SalesTaxCode = looprow.SalesTaxCode;
            // Pre-increment: the new row takes DetailIndex + 1, and that value is returned.
            writeRow.Index = ++DetailIndex;
            writeRow.ItemType = looprow.LineItemType.ToString();
            // Item custom fields 1 to 15 fill Option001 to Option015 in order. SaveRows later
            // writes them back by the same option numbers.
            writeRow.Option001 = looprow.CustomField(1, enQParmUserType.Item);
            writeRow.Option002 = looprow.CustomField(2, enQParmUserType.Item);
            writeRow.Option003 = looprow.CustomField(3, enQParmUserType.Item);
            writeRow.Option004 = looprow.CustomField(4, enQParmUserType.Item);
            writeRow.Option005 = looprow.CustomField(5, enQParmUserType.Item);
            writeRow.Option006 = looprow.CustomField(6, enQParmUserType.Item);
            writeRow.Option007 = looprow.CustomField(7, enQParmUserType.Item);
            writeRow.Option008 = looprow.CustomField(8, enQParmUserType.Item);
            writeRow.Option009 = looprow.CustomField(9, enQParmUserType.Item);
            writeRow.Option010 = looprow.CustomField(10, enQParmUserType.Item);
            writeRow.Option011 = looprow.CustomField(11, enQParmUserType.Item);
            writeRow.Option012 = looprow.CustomField(12, enQParmUserType.Item);
            writeRow.Option013 = looprow.CustomField(13, enQParmUserType.Item);
            writeRow.Option014 = looprow.CustomField(14, enQParmUserType.Item);
            writeRow.Option015 = looprow.CustomField(15, enQParmUserType.Item);
            writeRow.Other1 = looprow.Other1;
            writeRow.Other2 = looprow.Other2;
            if (FormOrderFeature.companyParm.pickCustomField.Enabled)
            {
                // Picked is true only when the pick field's text is exactly "1". Any other text,
                // including blank, gives false.
                writeRow.Picked = ("1" == looprow.getField(FormOrderFeature.companyParm.pickCustomField.ParmValue));
            }
            if (FormOrderFeature.companyParm.PurchaseEveryLine.Enabled)
            {
                writeRow.Vendor = looprow.getField(FormOrderFeature.companyParm.PurchaseEveryLine.ParmValue);
            }
            if (FormOrderFeature.companyParm.PurchaseOrderNumber.Enabled)
            {
                writeRow.PurchaseOrder = looprow.getField(FormOrderFeature.companyParm.PurchaseOrderNumber.ParmValue);
            }
            // Weights are filled only when the item was found in itemData.SortList. Otherwise they
            // stay unset. A failure while reading is logged and the row is still added.
            if (FormOrderFeature.UseExtendedWeight)
            {
                try
                {
                    if (null != workItem)
                    {
                        writeRow.UnitWeight = workItem.getFieldDouble(FormOrderFeature.companyParm.ExtendedWeight.mapClassification());
                        writeRow.CalcWeight = writeRow.UnitWeight * looprow.Quantity;
                    }
                }
                catch (System.Exception err)
                {
                    DALROTIXInfo.CurrentLogger.logError(err.Message);
                }
            }
            FormOrderFeature.ExtendDetailRow(workItem, looprow, writeRow);
            dsOrderLines.DetailData.AddDetailDataRow(writeRow);
            return DetailIndex;
        }
        #endregion
        /// <summary>
        /// Splits the sales order's lines into purchase orders, one per vendor name. Each line's
        /// vendor comes from the per-line vendor field. A blank vendor uses a fallback picked once
        /// through the vendor lookup. The first line for a vendor creates that vendor's purchase
        /// order from the sales order header, and later lines are only appended. All orders are
        /// then added, and the whole list is returned, including any whose Add failed.
        /// </summary>
        public SortedList<string, PurchaseOrder> SavingasPurchase(Order salesOrder, TalvoRoForm OrderForm)
        {
            string tempError;
            Vendor workVendor;
            string fallbackVendor = null;
            using (AskDate askDiag = new AskDate())
            {
                askDiag.EditDate = OrderForm.DefaultInvoiceDate;
                askDiag.Title = "Enter Purchase Order Date";
                // The dialog result is not checked. Whatever EditDate holds after closing becomes
                // the purchase order date, and it is kept on the form as the new default.
                askDiag.ShowDialog();
                OrderForm.DefaultInvoiceDate = askDiag.EditDate;
            }
            SortedList<string, PurchaseOrder> workPurchaseOrders = new SortedList<string, PurchaseOrder>();
            SortedList<string, string> replacedPurchaseOrders = new SortedList<string, string>();
            foreach (OrderDetail looprow in salesOrder.DetailLines)
            {
                bool vendorFound = false;
                string VendorName = looprow.getField(companyParm.PurchaseEveryLine.ParmValue);
                if (DALROTIXConvert.IsBlank(VendorName))
                {
                    // The lookup is shown only while no fallback vendor is known. After a cancel,
                    // fallbackVendor stays null, so the next blank line asks again.
                    if (DALROTIXConvert.IsBlank(fallbackVendor) && 
                        GetVendorInfo(OrderForm, out workVendor))
                    {
                        fallbackVendor = workVendor.FullName;
                    }
                    VendorName = fallbackVendor;
                    if (companyParm.PurchaseEveryLine.Enabled)
                    {
                        looprow.updateLocalField(companyParm.PurchaseEveryLine.mapClassification(), VendorName, out tempError);
                    }
                }
                // Three cases: the vendor already has an order in this run, so the line is
                // appended; no vendor could be found, so the line is skipped; or a new vendor, for
                // which a purchase order is created below.
                if (!DALROTIXConvert.IsBlank(VendorName) && workPurchaseOrders.ContainsKey(VendorName))
                {
                    vendorFound = true;
                }
                else if (DALROTIXConvert.IsBlank(VendorName))
                {
                    DALROTIXInfo.CurrentLogger.logError("You didn't select a vendor, PO skipped");
                    vendorFound = false;
                }
                else
                {
                    workVendor = new Vendor(Session.ActiveSession);
                    // A vendor that cannot be found skips only this line. A later line with the
                    // same name tries the lookup again.
                    if (!workVendor.Find(new Filter(enFilterType.fltMatches, VendorName),
                                new Filter(new DALROTIXGuidCustom())))
                    {
                        DALROTIXInfo.CurrentLogger.logError("Cannot create PO, vendor not found: " + VendorName);
                        continue;
                    }
                    string poNumber = "";
                    bool poFound = false;
                    if (companyParm.PurchaseOrderNumber.Enabled)
                    {
                        PurchaseOrder workPO = new PurchaseOrder(Session.ActiveSession);
                        poNumber = looprow.getField(companyParm.PurchaseOrderNumber.mapClassification());
                        if (!DALROTIXConvert.IsBlank(poNumber))
                        {
                            poFound = workPO.Find(poNumber);
                        }
                        // An existing purchase order with the number stored on the line is deleted
                        // once the new order, which takes over that number through SetName, is added.
                        if (poFound)
                        {
                            // This branch runs at most once per vendor name, since later lines for
                            // the same vendor take the first branch. So the key added here is
                            // always new.
                            replacedPurchaseOrders.Add(VendorName, workPO.ID);
                        }
                    }
                    // The header is copied from the sales order first. The assignments after it
                    // then replace the vendor, address, dates, template and print and email
                    // settings, so OrderToOrder must stay ahead of them.
                    PurchaseOrder resultPurchaseOrder = new PurchaseOrder(Session.ActiveSession);
                    resultPurchaseOrder.AllowAddDataExt = true;
                    SetCustomFieldMaps(resultPurchaseOrder);
                    Order.OrderToOrder(salesOrder, resultPurchaseOrder);
                    resultPurchaseOrder.VendorID = "";
                    if (poFound)
                    {
                        resultPurchaseOrder.SetName(poNumber);
                    }
                    resultPurchaseOrder.VendorName = VendorName;
                    resultPurchaseOrder.BillAddress = workVendor.VendorAddress; 
                    resultPurchaseOrder.VendorEmail = workVendor.Email;
                    // DateTime(0) is zero ticks, the same value as DateTime.MinValue.
                    resultPurchaseOrder.DueDate = new DateTime(0);
                    if (!DALROTIXConvert.IsBlank(OrderForm.companyParm.PurchaseOrderTemplate.ParmValue))
                    {
                        resultPurchaseOrder.Template = OrderForm.companyParm.PurchaseOrderTemplate.ParmValue;
                    }
                    resultPurchaseOrder.TxnDate = OrderForm.DefaultInvoiceDate;
                    resultPurchaseOrder.IsToBePrinted = Order.MarkIsToBePrinted;
                    resultPurchaseOrder.IsToBeEmailed = false;
                    resultPurchaseOrder.masterVendor = workVendor;
                    workPurchaseOrders.Add(VendorName, resultPurchaseOrder);
                    vendorFound = true;
                }
                if (vendorFound)
                {
                    // A line whose conversion returns null is left out of the purchase order. The
                    // vendor's order itself remains.
                    PurchaseOrderDetail purchaseDetail = OrderToPurchaseOrderDetail(salesOrder, workPurchaseOrders[VendorName], looprow);
                    if (null != purchaseDetail)
                    {
                        workPurchaseOrders[VendorName].DetailLines.Add(purchaseDetail);
                    }
                }
            }
            // Orders created from here on start unmarked for emailing; the purchase orders above
            // already have IsToBeEmailed off.
            Order.MarkIsToBeEmailed = false;
            foreach (KeyValuePair<string, PurchaseOrder> item in workPurchaseOrders)
            {
                // A replaced purchase order is deleted only after its replacement was added
                // successfully. A failed Add keeps the old one and shows a warning.
                if (item.Value.Add("",  out tempError))
                {
                    if (replacedPurchaseOrders.ContainsKey(item.Key))
                    {
                        BaseFileObject.DeleteTransaction(replacedPurchaseOrders[item.Key], enTransactionType.PurchaseOrder);
                    }
                    OrderForm.CustomFieldsForOrder(item.Value);
                }
                else
                {
                    DALROTIXInfo.CurrentLogger.logError(tempError);
                    DALROTIXError.Warning(string.Format("Cannot convert to purchase order: {0}", tempError));
                }
            }
            return workPurchaseOrders;
        }

        /// <summary>
        /// Returns false, after showing a warning, when the lookup is closed without OK. In that
        /// case selectedVendor is a new empty Vendor.
        /// </summary>
        private static bool GetVendorInfo(TalvoRoForm OrderForm, out Vendor selectedVendor)
        {
            // Assigned before the dialog so the out parameter holds a Vendor even when the lookup
            // is cancelled.
            selectedVendor = new Vendor(Session.ActiveSession);
            using (VendorLookupForm lookupForm = new VendorLookupForm(OrderForm.companyParm, OrderForm.DsVendor))
            {
                if (lookupForm.ShowDialog() == DialogResult.OK)
                {
                    selectedVendor = lookupForm.SelectedVendor;
                }
                else
                {
                    DALROTIXError.Warning("Purchase order not created (no vendor selected)");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Copies one sales line into a purchase line. The rate is the item's list cost, or custom
        /// item field 6 when GalbeVio is enabled. Group lines are copied recursively into
        /// GroupLines. Any exception returns null, and the caller then drops that line.
        /// </summary>
        private PurchaseOrderDetail OrderToPurchaseOrderDetail(Order sourceOrder, PurchaseOrder resultPurchaseOrder, OrderDetail sourceDetail)
        {
            try
            {
                PurchaseOrderDetail resultpurchaseDetail = new PurchaseOrderDetail(resultPurchaseOrder.ID, Session.ActiveSession);
                SetCustomFieldMaps(resultpurchaseDetail);
                // Field maps are set on both the new purchase line and the sales line. This
                // happens before DetailToDetail and before the CustomField(6) read below.
                SetCustomFieldMaps(sourceDetail);
                resultpurchaseDetail.recalcAmount = true;
                Order.DetailToDetail(sourceDetail, resultpurchaseDetail);
                resultpurchaseDetail.Rate = sourceDetail.ItemListCost;
                if (companyParm.GalbeVio.Enabled)
                {
                    string cost = sourceDetail.CustomField(6, enQParmUserType.Item);
                    resultpurchaseDetail.Rate = DALROTIXConvert.Double(cost);
                }
                resultpurchaseDetail.Customer = sourceOrder.CustomerName;

                if (sourceDetail.IsGroup && sourceDetail.GroupLines != null)
                {
                    // The foreach casts each group line to SalesOrderDetail. Any exception in this
                    // loop, including a failed cast, is caught below and returns null for the
                    // whole group line. A child that returns null on its own is simply left out of
                    // GroupLines.
                    foreach (SalesOrderDetail item in sourceDetail.GroupLines)
                    {
                        PurchaseOrderDetail workdetail = OrderToPurchaseOrderDetail(sourceOrder, resultPurchaseOrder, item);
                        if (null != workdetail)
                        {
                            resultpurchaseDetail.GroupLines.Add(workdetail);
                        }
                     }
                }
                return resultpurchaseDetail;
            }
            catch (System.Exception err)
            {
                DALROTIXInfo.CurrentLogger.logError(err.Message);
            }
            return null;
        }

    }
}
