/*
 * Fills the printing dataset dtaOrder with one order header row and its detail rows from a Quick
 * order. The party columns come from a customer or, for purchase orders, from the order's vendor.
 * Each public AddOrder builds a header row and fills the party columns, then hands off to the
 * private AddOrder. That method fills the order columns through OrderInfo, runs the OrderFeature
 * hooks and adds the header. It then turns each detail line into a row through DetailRow, may fold
 * freight lines into freight amounts and may append a sales tax line. The static Weight and
 * SalesRepName are copied into the next header OrderInfo fills and then reset; failures are logged
 * rather than thrown.
 */
namespace DALROTIX
{
    using DALROTIX.Quick;
    using System;

    internal class OrderPrint
    {
        public static void AddOrder(dtaOrder dsOrder, DALROTIX.Quick.Customer orderCustomer, DALROTIX.Quick.Order orderToAdd, int index, OrderFeature FormOrderFeature)
        {
            if (dsOrder == null)
            {
                dsOrder = new dtaOrder();
            }
            // The row is created from the OrderData table but not yet added. CustomerInfo fills
            // its Customer* and address block columns first, and the private AddOrder adds it only
            // after the order columns are filled.
            dtaOrder.OrderDataRow orderworkRow = dsOrder.OrderData.NewOrderDataRow();
            CustomerInfo(orderworkRow, orderCustomer);
            AddOrder(dsOrder, orderworkRow, orderToAdd, index, FormOrderFeature);
        }

        public static void AddOrder(dtaOrder dsOrder, DALROTIX.Quick.PurchaseOrder orderToAdd, int index, OrderFeature FormOrderFeature)
        {
            if (dsOrder == null)
            {
                dsOrder = new dtaOrder();
            }
            dtaOrder.OrderDataRow orderworkRow = dsOrder.OrderData.NewOrderDataRow();
            // Vendor values go into the same Customer* columns that CustomerInfo fills for sales
            // documents, so a purchase order's header carries the vendor where other orders carry
            // the customer.
            VendorInfo(orderworkRow, orderToAdd.masterVendor);
            AddOrder(dsOrder, orderworkRow, orderToAdd, index, FormOrderFeature);
        }

        /// <summary>
        /// Completes and adds the header row, then adds one detail row per order line. It must run
        /// after the party info is set, because OrderInfo, called here, overwrites BillAddressBlock
        /// and ShipAddressBlock with the order's own addresses. An exception in the detail stage
        /// stops the remaining lines, the sales tax row and the OrderSaving hook, and is only
        /// logged; the header row stays in the table.
        /// </summary>
        private static void AddOrder(dtaOrder dsOrder, dtaOrder.OrderDataRow OrderworkRow, DALROTIX.Quick.Order orderToAdd, int index, OrderFeature FormOrderFeature)
        {
            // Freight handling is active only when one of the static Order freight settings is on
            // and a freight item name is set; otherwise every line, including one named like
            // freight, becomes an ordinary detail row.
            bool freightExists = false;

            if (Order.FreightSet || Order.FreightAsLine)
            {
                if (!DALROTIXConvert.IsBlank(Order.FreightItem))
                {
                    freightExists = true;
                }
            }
            // OrderInfo runs first because it sets OrderID, which detail lines copy below, and it
            // resets Freight to 0.0 so the FreightSet total starts from zero.
            OrderInfo(OrderworkRow, orderToAdd, index);
            FormOrderFeature.OrderSavingSetup(OrderworkRow, orderToAdd);
            dsOrder.OrderData.Rows.Add(OrderworkRow);
            try
            {
                dtaOrder.DetailDataRow lastRealItemRow = null;
                // followsRealItem marks that the last detail row added was a real item, so a freight
                // line that follows straight after can attach its amount to that row.
                bool followsRealItem = false;
                // Detail indexes start at 1 and advance only for lines that become detail rows;
                // freight lines use none, and the sales tax row takes the next index. Example:
                // item, freight, item gives indexes 1 and 2, and a tax row gets 3.
                int detailIndex = 1;


                if (orderToAdd.DetailLines.Count > 0)
                {
                    for (int orderLine = 0; orderLine < orderToAdd.DetailLines.Count; orderLine++)
                    {
                        DALROTIX.Quick.OrderDetail workDetail = orderToAdd.DetailLines[orderLine];
                        // Freight lines are matched to Order.FreightItem by name without regard to
                        // case and never become detail rows. With FreightSet their amounts add up
                        // on the header; with FreightAsLine a freight amount replaces the Freight
                        // of the real item row just before it. Example: Widget 10.00, Freight
                        // 5.00, Freight 3.00 gives header Freight 8.00 and Widget row Freight
                        // 5.00; the second freight line follows a freight line, so it reaches no
                        // item row. Both settings can apply to the same line.
                        if (freightExists &&
                            workDetail.ItemRefName.ToUpper() == Order.FreightItem.ToUpper())
                        {
                            if (Order.FreightSet)
                            {
                                OrderworkRow.Freight = OrderworkRow.Freight + workDetail.Amount;
                            }
                            if (Order.FreightAsLine)
                            {
                                if (followsRealItem && (lastRealItemRow != null))
                                {
                                    lastRealItemRow.Freight = workDetail.Amount;
                                }
                            }
                            followsRealItem = false;
                        }
                        else
                        {
                            // DetailRow reads the print-format flag, the custom field maps and
                            // OrderID from the detail, so they are copied from the order before
                            // the row is built.
                            workDetail.FormatDataSetForPrinting = orderToAdd.FormatDataSetForPrinting;
                            workDetail.SetCustomFieldMaps(orderToAdd.GetCustomFieldMaps());                           
                            workDetail.OrderID = OrderworkRow.OrderID;
                            dtaOrder.DetailDataRow workRow = DetailRow(dsOrder, workDetail, detailIndex++);
                            if (workRow != null)
                            {
                                FormOrderFeature.OrderSavingDetail(workRow);
                                dsOrder.DetailData.Rows.Add(workRow);
                                // Every added row clears the flag, and only a real item under
                                // FreightAsLine sets it again. A line that is not a real item,
                                // sitting between an item and its freight, therefore keeps the
                                // freight from attaching.
                                followsRealItem = false;
                                if (Order.FreightAsLine && workDetail.IsRealItem)
                                {
                                    followsRealItem = true;
                                    lastRealItemRow = workRow;
                                }
                            }
                        }
                    }
                }
                // Sales tax is appended after the loop, so it takes the highest detail index, and
                // OrderSaving then sees the header with its Freight total and all detail rows in
                // place.
                SalesTaxRow(orderToAdd, dsOrder, detailIndex++);
                FormOrderFeature.OrderSaving(OrderworkRow, orderToAdd);
            }
            catch (Exception exception)
            {
                DALROTIXInfo.CurrentLogger.logError(exception.Message);
            }
        }

        /// <summary>
        /// Adds the order's sales tax as a detail line only when the tax total is positive and the
        /// order is set to show tax as a line. Only invoices, sales orders, estimates and credit
        /// memos get one, each with its matching detail type; other types return with no row. The
        /// description comes from the sales tax item named by ItemSalesTax or, failing that, a
        /// sales tax group of that name; if neither is found, no row is added.
        /// </summary>
        private static void SalesTaxRow(DALROTIX.Quick.Order workOrder, dtaOrder dsOrder, int detailIndex)
        {
            if (workOrder.SalesTaxTotal <= 0.0)
            {
                return;
            }
            if (!workOrder.AddSalesTaxAsLine)
            {
                return;
            }
            DALROTIX.Quick.OrderDetail details;
            switch (workOrder.ObjectType())
            {
                case Quick.enObjectType.Invoice:
                    details = new InvoiceDetail(workOrder.CurrentSession);
                    break;
                case Quick.enObjectType.SalesOrder:
                    details = new SalesOrderDetail(workOrder.CurrentSession);
                    break;
                case Quick.enObjectType.Estimate:
                    details = new EstimateDetail(workOrder.CurrentSession);
                    break;
                case Quick.enObjectType.CreditMemo:
                    details = new CreditMemoDetail(workOrder.CurrentSession);
                    break;
                default:
                    return;
            }
            SalesTax tax = new SalesTax(workOrder.CurrentSession);
            if (tax.Find(workOrder.ItemSalesTax))
            {
                details.Description = tax.Description;
            }
            else
            {
                SalesTaxGroup group = new SalesTaxGroup(workOrder.CurrentSession);
                if (group.Find(workOrder.ItemSalesTax))
                {
                    details.Description = group.Description;
                }
                else
                {
                    return;
                }
            }
            details.ItemRefName = workOrder.ItemSalesTax;
            details.Amount = workOrder.SalesTaxTotal;
            details.RatePercent = workOrder.SalesTaxPercentage;
            // As an other charge, DetailRow records ItemType as that enum name and fills
            // TextAmount as it does for any non-discount line.
            details.LineItemType = Quick.enObjectType.OtherCharge;
            details.FormatDataSetForPrinting = workOrder.FormatDataSetForPrinting;
            details.SetCustomFieldMaps(workOrder.GetCustomFieldMaps());
            details.OrderID = workOrder.ID;
            // Unlike item rows, this row is added without going through the FormOrderFeature
            // detail hook.
            dtaOrder.DetailDataRow workRow = DetailRow(dsOrder, details, detailIndex);
            if (workRow != null)
            {
                dsOrder.DetailData.Rows.Add(workRow);
            }
        }

        /// <summary>
        /// Fills the header's party columns from a vendor: mapped custom fields first, then the
        /// name, contact, terms, balance and credit fields, then the bill address block. An
        /// exception in the outer block leaves later columns unset and is logged.
        /// </summary>
        private static void VendorInfo(dtaOrder.OrderDataRow workRow, Vendor workVendor)
        {
            try
            {
                // Only maps of type OrderCustomerCustomField are written. Each fills a text column
                // named by OptionValue and a numeric column named by OptionValueNumeric with the
                // value converted by DALROTIXConvert.Double. The inner try lets one bad map fail
                // without stopping the rest.
                ParmletQValue[] customFieldMaps = workVendor.GetCustomFieldMaps();
                if (customFieldMaps != null)
                {
                    foreach (ParmletQValue workCFM in customFieldMaps)
                    {
                        try
                        {
                            if (workCFM.OptionType == Quick.enQParmUserType.OrderCustomerCustomField)
                            {
                                string tValue = workVendor.getField(workCFM.mapClassification());
                                workRow[workCFM.OptionValue] = tValue;
                                workRow[workCFM.OptionValueNumeric] = DALROTIXConvert.Double(tValue);
                            }
                        }
                        catch (Exception exception)
                        {
                            DALROTIXInfo.CurrentLogger.logError(exception.Message);
                        }
                    }
                }
                workRow.CustomerFullName = workVendor.FullName;
                workRow.CustomerIsActive = workVendor.IsActive;
                string customer;
                string project;
                // FullName is split into a customer part and a project part, which fill
                // CustomerName and Project.
                CCRQConvert.NameSplitCustomer(workVendor.FullName, out customer, out project);
                workRow.CustomerName = customer;
                workRow.Project = project;
                workRow.CustomerCompanyName = workVendor.CompanyName;
                workRow.CustomerLastName = workVendor.LastName;
                workRow.CustomerFirstName = workVendor.FirstName;
                workRow.CustomerEmail = workVendor.Email;
                workRow.CustomerAccountNumber = workVendor.Account;
                workRow.CustomerSalutation = workVendor.Salutation;
                workRow.CustomerMiddleName = workVendor.MiddleName;
                workRow.CustomerPhone = workVendor.Phone;
                workRow.CustomerAltPhone = workVendor.AltPhone;
                workRow.CustomerFax = workVendor.Fax;
                workRow.CustomerContact = workVendor.Contact;
                workRow.CustomerAltContact = workVendor.AltContact;
                workRow.CustomerTerms = workVendor.Terms;
                workRow.CustomerBalance = workVendor.Balance;
                workRow.CustomerCreditLimit = workVendor.CreditLimit;
                workRow.CustomerNotes = workVendor.Notes;
                workRow.CustomerHasCreditLimit = workVendor.HasCreditLimit;
                Address workAddress;
                // A missing address is replaced by an empty Address, so Block can be read without
                // a null check. OrderInfo later overwrites BillAddressBlock with the order's own
                // bill address.
                if (workVendor.VendorAddress == null)
                {
                    workAddress = new Address();
                }
                else
                {
                    workAddress = workVendor.VendorAddress;
                }
                
                workRow.BillAddressBlock = workAddress.Block;
            }
            catch (Exception exception)
            {
                DALROTIXInfo.CurrentLogger.logError(exception.Message);
            }
        }

        /// <summary>
        /// Fills the header's order columns and uses up the static Weight and SalesRepName. Custom
        /// fields use the same type filter as the party methods, but their columns are named
        /// through OptionText with OrderCustomField: true gives the text column and false the
        /// numeric one. An exception partway leaves the rest unset and also skips the reset of
        /// Weight and SalesRepName, so they carry into the next order.
        /// </summary>
        private static void OrderInfo(dtaOrder.OrderDataRow workRow, DALROTIX.Quick.Order workOrder, int index)
        {
            try
            {
                ParmletQValue[] customFieldMaps = workOrder.GetCustomFieldMaps();
                if (customFieldMaps != null)
                {
                    foreach (ParmletQValue workCFM in customFieldMaps)
                    {
                        try
                        {
                            if (workCFM.OptionType == Quick.enQParmUserType.OrderCustomerCustomField)
                            {
                                string tValue = workOrder.getField(workCFM.mapClassification());
                                workRow[workCFM.OptionText(true, Quick.enQParmUserType.OrderCustomField)] = tValue;
                                workRow[workCFM.OptionText(false, Quick.enQParmUserType.OrderCustomField)] = DALROTIXConvert.Double(tValue);
                            }
                        }
                        catch (Exception exception)
                        {
                            DALROTIXInfo.CurrentLogger.logError(exception.Message);
                        }
                    }
                }
                workRow.OrderIndex = index;
                workRow.OrderMessage = workOrder.OrderMessage;
                // Sales orders get the spaced label 'Sales Order'; every other type uses its enum
                // name as is.
                if (workOrder.ObjectType() == Quick.enObjectType.SalesOrder)
                {
                    workRow.OrderType = "Sales Order";
                }
                else
                {
                    workRow.OrderType = workOrder.ObjectType().ToString();
                }
                workRow.RefNumber = workOrder.FullName;
                workRow.OrderID = workOrder.ID;
                workRow.TransDate = workOrder.TxnDate;
                workRow.TxnNumber = workOrder.TxnNumber;
                workRow.IsToBePrinted = workOrder.IsToBePrinted;
                workRow.IsToBeEmailed = workOrder.IsToBeEmailed;
                workRow.IsPending = workOrder.IsPending;
                workRow.PONumber = workOrder.PONumber;
                workRow.FOB = workOrder.FOB;
                workRow.Memo = workOrder.Memo;
                workRow.DueDate = workOrder.DueDate;
                workRow.ShipDate = workOrder.ShipDate;
                workRow.Subtotal = workOrder.SubTotal;
                workRow.SalesTaxTotal = workOrder.SalesTaxTotal;
                workRow.AppliedAmount = workOrder.AppliedAmount;
                workRow.AmountOpen = workOrder.AmountOpen;
                workRow.AmountTotal = workOrder.AmountTotal;
                workRow.Class = workOrder.Class;
                workRow.Template = workOrder.Template;
                workRow.Terms = workOrder.Terms;
                workRow.SalesRep = workOrder.SalesRep;
                // This comes from the static property, not the order, so it must be set before
                // each call; it is cleared at the end of this method.
                workRow.SalesRepName = SalesRepName;
                workRow.ShipMethod = workOrder.ShipMethod;
                workRow.CustomerMsg = workOrder.CustomerMsg;
                Address workAddress;
                if (workOrder.BillAddress == null)
                {
                    workAddress = new Address();
                }
                else
                {
                    workAddress = workOrder.BillAddress;
                }
                // Up to six memo lines go to BillAddress0 to BillAddress5; extra lines are
                // dropped, and columns past the last line are left untouched. Example: a
                // three-line memo fills BillAddress0 to BillAddress2 only.
                string[] linesTemp = workAddress.Memo;
                if (linesTemp.Length > 0)
                {
                    workRow.BillAddress0 = linesTemp[0];
                }
                if (linesTemp.Length > 1)
                {
                    workRow.BillAddress1 = linesTemp[1];
                }
                if (linesTemp.Length > 2)
                {
                    workRow.BillAddress2 = linesTemp[2];
                }
                if (linesTemp.Length > 3)
                {
                    workRow.BillAddress3 = linesTemp[3];
                }
                if (linesTemp.Length > 4)
                {
                    workRow.BillAddress4 = linesTemp[4];
                }
                if (linesTemp.Length > 5)
                {
                    workRow.BillAddress5 = linesTemp[5];
                }
                workRow.BillCity = workAddress.City;
                workRow.BillState = workAddress.State;
                workRow.BillPostalCode = workAddress.PostalCode;
                workRow.BillCountry = workAddress.Country;
                // This overwrites the block that CustomerInfo or VendorInfo set earlier, even when
                // the order has no bill address and an empty Address is used.
                workRow.BillAddressBlock = workAddress.Block;
                if (workOrder.ShipAddress == null)
                {
                    workAddress = new Address();
                }
                else
                {
                    workAddress = workOrder.ShipAddress;
                }
                // Ship lines follow the same six-line rule as the bill lines.
                linesTemp = workAddress.Memo;
                if (linesTemp.Length > 0)
                {
                    workRow.ShipAddress0 = linesTemp[0];
                }
                if (linesTemp.Length > 1)
                {
                    workRow.ShipAddress1 = linesTemp[1];
                }
                if (linesTemp.Length > 2)
                {
                    workRow.ShipAddress2 = linesTemp[2];
                }
                if (linesTemp.Length > 3)
                {
                    workRow.ShipAddress3 = linesTemp[3];
                }
                if (linesTemp.Length > 4)
                {
                    workRow.ShipAddress4 = linesTemp[4];
                }
                if (linesTemp.Length > 5)
                {
                    workRow.ShipAddress5 = linesTemp[5];
                }
                workRow.ShipCity = workAddress.City;
                workRow.ShipState = workAddress.State;
                workRow.ShipPostalCode = workAddress.PostalCode;
                workRow.ShipCountry = workAddress.Country;
                workRow.ShipAddressBlock = workAddress.Block;
                workRow.ItemSalesTax = workOrder.ItemSalesTax;
                workRow.SalesTaxPercentage = workOrder.SalesTaxPercentage;
                workRow.Other = workOrder.Other;
                workRow.Image = null;
                workRow.OrderParameter = workOrder.OrderParameter;
                // Freight starts at zero because the FreightSet path in AddOrder adds freight line
                // amounts onto this value.
                workRow.Freight = 0.0;
                // Only the first linked sales order is recorded; with none linked, LinkedOrder is
                // left unset.
                if (workOrder.LinkedSalesOrderList.Count > 0)
                {
                    LinkedTxn workTxn = workOrder.LinkedSalesOrderList[0];
                    workRow.LinkedOrder = workTxn.RefNumber;
                }
                workRow.Weight = Weight;
                Weight = 0.0;
                SalesRepName = "";
            }
            catch (Exception exception)
            {
                DALROTIXInfo.CurrentLogger.logError(exception.Message);
            }
        }

        /// <summary>
        /// Fills the header's party columns from a customer. Custom fields are handled as in
        /// VendorInfo, and customer-only fields such as price level, resale number and sales tax
        /// code are added, along with both address blocks. OrderInfo runs afterwards and overwrites
        /// those blocks with the order's addresses.
        /// </summary>
        private static void CustomerInfo(dtaOrder.OrderDataRow workRow, DALROTIX.Quick.Customer workCustomer)
        {
            try
            {
                ParmletQValue[] customFieldMaps = workCustomer.GetCustomFieldMaps();
                if (customFieldMaps != null)
                {
                    foreach (ParmletQValue workCFM in customFieldMaps)
                    {
                        try
                        {
                            if (workCFM.OptionType == Quick.enQParmUserType.OrderCustomerCustomField)
                            {
                                string tValue = workCustomer.getField(workCFM.mapClassification());
                                workRow[workCFM.OptionValue] = tValue;
                                workRow[workCFM.OptionValueNumeric] = DALROTIXConvert.Double(tValue);
                            }
                        }
                        catch (Exception exception)
                        {
                            DALROTIXInfo.CurrentLogger.logError(exception.Message);
                        }
                    }
                }
                workRow.CustomerFullName = workCustomer.FullName;
                workRow.CustomerIsActive = workCustomer.IsActive;
                string customer;
                string project;
                CCRQConvert.NameSplitCustomer(workCustomer.FullName, out customer, out project);
                workRow.CustomerName = customer;
                workRow.Project = project;
                workRow.CustomerCompanyName = workCustomer.CompanyName;
                workRow.CustomerLastName = workCustomer.LastName;
                workRow.CustomerFirstName = workCustomer.FirstName;
                workRow.CustomerEmail = workCustomer.Email;
                workRow.CustomerAccountNumber = workCustomer.Account;
                workRow.CustomerPreferredPaymentMethod = workCustomer.PreferredPaymentMethod;
                workRow.CustomerSalutation = workCustomer.Salutation;
                workRow.CustomerMiddleName = workCustomer.MiddleName;
                workRow.CustomerPhone = workCustomer.Phone;
                workRow.CustomerAltPhone = workCustomer.AltPhone;
                workRow.CustomerFax = workCustomer.Fax;
                workRow.CustomerContact = workCustomer.Contact;
                workRow.CustomerAltContact = workCustomer.AltContact;
                workRow.CustomerType = workCustomer.CustomerType;
                workRow.CustomerTerms = workCustomer.Terms;
                workRow.CustomerSalesRep = workCustomer.SalesRep;
                workRow.CustomerBalance = workCustomer.Balance;
                workRow.CustomerTotalBalance = workCustomer.TotalBalance;
                workRow.CustomerItemSalesTax = workCustomer.ItemSalesTax;
                workRow.CustomerResaleNumber = workCustomer.ResaleNumber;
                workRow.CustomerCreditLimit = workCustomer.CreditLimit;
                workRow.CustomerNotes = workCustomer.Notes;
                workRow.CustomerPriceLevel = workCustomer.PriceLevel;
                workRow.CustomerSalesTaxCode = workCustomer.SalesTaxCode;
                workRow.CustomerHasCreditLimit = workCustomer.HasCreditLimit;
                Address workAddress;
                if (workCustomer.BillAddress == null)
                {
                    workAddress = new Address();
                }
                else
                {
                    workAddress = workCustomer.BillAddress;
                }
                
                workRow.BillAddressBlock = workAddress.Block;
                if (workCustomer.ShipAddress == null)
                {
                    workAddress = new Address();
                }
                else
                {
                    workAddress = workCustomer.ShipAddress;
                }
                
                workRow.ShipAddressBlock = workAddress.Block;
            }
            catch (Exception exception)
            {
                DALROTIXInfo.CurrentLogger.logError(exception.Message);
            }
        }

        /// <summary>
        /// Builds a detail row from one order line without adding it; the caller adds it to
        /// DetailData.
        /// </summary>
        private static dtaOrder.DetailDataRow DetailRow(dtaOrder dsOrder, DALROTIX.Quick.OrderDetail detail, int detailIndex)
        {
            dtaOrder.DetailDataRow workRow = dsOrder.DetailData.NewDetailDataRow();
            try
            {
                workRow.DetailIndex = detailIndex;
                workRow.OrderID = detail.OrderID;
                workRow.TxnID = detail.ID;
                workRow.ItemRef = detail.ItemRefName;

                string subItem, parent;
                // ItemRefName is split into subitem and parent parts before the comment case below
                // blanks ItemRef, so those two columns keep the real name parts.
                CCRQConvert.NameSplitItem(detail.ItemRefName, out subItem, out parent);
                workRow.ItemRefSubitem = subItem;
                workRow.ItemRefParent = parent;

                // When formatting for print, comment lines show a single space instead of their
                // item name.
                if (detail.FormatDataSetForPrinting &&
                    (detail.LineItemType == Quick.enObjectType.Comment))
                {
                    workRow.ItemRef = " ";
                }
                workRow.Description = detail.Description;
                // Discount lines print a quantity of 0.0 and, further down, get no TextAmount.
                if (detail.LineItemType == Quick.enObjectType.ItemDiscount)
                {
                    workRow.Quantity = 0.0;
                }
                else
                {
                    workRow.Quantity = detail.Quantity;
                }
                workRow.UnitOfMeasure = detail.UOM;
                workRow.UOMSet = detail.UOMSet;
                workRow.UnitOfMeasureConversion = UnitOfMeasure.ConversionFactor(detail.UOMSet, detail.UOM);
                workRow.Rate = detail.Rate;
                workRow.RatePercent = detail.RatePercent;
                workRow.Class = detail.Class;
                workRow.Amount = detail.Amount;
                workRow.SalesTaxCode = detail.SalesTaxCode;
                workRow.ItemType = detail.LineItemType.ToString();
                workRow.Other1 = detail.Other1;
                workRow.Other2 = detail.Other2;
                workRow.ServiceDate = detail.ServiceDate;
                // TaxFlag becomes T only for taxable codes; for other codes it is left unset.
                if (DALROTIXDatasetSalesTaxCode.Taxable(detail.SalesTaxCode))
                {
                    workRow.TaxFlag = "T";
                }
                // The custom format sections are positive;negative;zero, and the zero section is
                // empty, so a zero rate prints blank. Examples: 12.5 gives 12.50, -3 gives -3.00,
                // and 0.5 gives .50 because # drops the leading zero.
                if (detail.RateType == Quick.enOrderRate.Amount)
                {
                    workRow.TextRate = string.Format("{0:#.00;-#.00;\"\"}", workRow.Rate);
                }
                // RatePercent holds a whole percentage. Dividing by 100 offsets the % specifier's
                // multiply by 100, so 7.5 gives 7.50%, and zero again prints blank.
                if (detail.RateType == Quick.enOrderRate.Percent)
                {
                    workRow.TextRate = string.Format("{0:#.00%;-#.00%;\"\"}", detail.RatePercent / 100.0);
                }
                // The $ is a literal, not the culture's currency symbol. 1234.5 gives $1234.50
                // with no group separators, and a negative amount gets a leading minus, as in
                // -$5.00.
                if (detail.LineItemType != Quick.enObjectType.ItemDiscount)
                {
                    workRow.TextAmount = string.Format("{0:$0.00}", detail.Amount);
                }
                workRow.QtyInvoiced = 0.0d;
                workRow.InvoiceBackorderQty = 0.0d;
                workRow.QtyToPick = detail.QuantityToPick;
                workRow.Image = null;
                workRow.DetailParameter = detail.DetailParameter;
                workRow.Freight = detail.Freight;

                // Detail custom fields take maps of type ItemCustomField and name their text and
                // numeric columns through OptionText with OrderDetailCustomField; each map has its
                // own try, so one failure does not stop the others.
                ParmletQValue[] customFieldMaps = detail.GetCustomFieldMaps();
                if (customFieldMaps != null)
                {
                    foreach (ParmletQValue workCFM in customFieldMaps)
                    {
                        try
                        {
                            if (workCFM.OptionType == Quick.enQParmUserType.ItemCustomField)
                            {
                                string tValue = detail.getField(workCFM.mapClassification());
                                workRow[workCFM.OptionText(true, Quick.enQParmUserType.OrderDetailCustomField)] = tValue;
                                workRow[workCFM.OptionText(false, Quick.enQParmUserType.OrderDetailCustomField)] = DALROTIXConvert.Double(tValue);
                            }
                        }
                        catch (Exception exception)
                        {
                            DALROTIXInfo.CurrentLogger.logError(exception.Message);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                DALROTIXInfo.CurrentLogger.logError(exception.Message);
            }
            // The row is returned even when filling it failed partway, so callers get a row with
            // some fields unset rather than null; the failure is logged.
            return workRow;
        }

        /// <summary>
        /// Static and shared by every call: OrderInfo copies it into the next header row it fills
        /// and then resets it to 0.0.
        /// </summary>
        public static double Weight { get; set; }

        /// <summary>
        /// Also shared: OrderInfo copies it to the header's SalesRepName and then clears it to an
        /// empty string.
        /// </summary>
        public static string SalesRepName { get; set; }
    }

    enum enSaveFormAction
    {
        Standard,
        ConvertToInvoice,
        Pick,
        ConvertToPurchaseOrder
    }
}
