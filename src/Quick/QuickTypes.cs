using System;

namespace DALROTIX.Quick
{
    /// <summary>
    /// The kind of an accounting object: a transaction, an item kind or a kind of order line.
    /// Sale and Order are the order forms' names for Invoice and SalesOrder; they come first so
    /// that a value's name (ToString) is Invoice or SalesOrder.
    /// </summary>
    public enum enObjectType
    {
        Sale,
        Invoice = Sale,
        Order,
        SalesOrder = Order,
        Estimate,
        CreditMemo,
        PurchaseOrder,
        Item,
        Inventory,
        NonInventory,
        Service,
        OtherCharge,
        Assembly,
        Group,
        ItemDiscount,
        Comment
    }

    /// <summary>The kind of a transaction to delete.</summary>
    public enum enTransactionType
    {
        PurchaseOrder
    }

    /// <summary>
    /// How an order line is priced: Rate, a rate per unit as the order grid holds it; Amount, a
    /// rate per unit on a line of the company file; Percent, a percentage.
    /// </summary>
    public enum enOrderRate
    {
        Rate,
        Amount,
        Percent
    }

    /// <summary>The kind of form template.</summary>
    public enum enTemplateType
    {
        Invoice,
        SalesOrder,
        Estimate,
        PurchaseOrder
    }

    /// <summary>The kind of account.</summary>
    public enum enQAccountType
    {
        AccountsReceivable
    }

    /// <summary>The active status that a list query keeps.</summary>
    public enum enActiveStatus
    {
        Active
    }

    /// <summary>The kinds of query filter; see Filter.</summary>
    public enum enFilterType
    {
        fltMatches,
        Equal,
        ID,
        ListID,
        CustomerID,
        DateRange,
        ActiveOnly,
        IsPaid,
        IsManuallyClosed
    }

    /// <summary>
    /// Parses an enum value back from its name, ignoring case.
    /// </summary>
    public static class Enum<T> where T : struct
    {
        public static T Parse(string name)
        {
            return (T)Enum.Parse(typeof(T), name, true);
        }
    }
}
