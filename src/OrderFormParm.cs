using System;
using System.Text.RegularExpressions;

namespace DALROTIX
{
    /// <summary>
    /// The words that the order screens use for a customer and an order; a variant may change
    /// them (FENSANOR says "Client" and "Estimate"), and the windows relabel their captions.
    /// </summary>
    public static class OrderFormParm
    {
        private const string DefaultCustomerLabel = "Customer";
        private const string DefaultOrderLabel = "Order";

        static OrderFormParm()
        {
            ResetLabel();
        }

        public static string NewCustomerLabel { get; set; }
        public static string NewOrderLabel { get; set; }

        /// <summary>Back to "Customer" and "Order".</summary>
        public static void ResetLabel()
        {
            NewCustomerLabel = DefaultCustomerLabel;
            NewOrderLabel = DefaultOrderLabel;
        }

        /// <summary>
        /// <paramref name="text"/> with each word starting "Customer" or "Order" (either case of
        /// the first letter) starting with the current labels instead.
        /// </summary>
        public static string CustomerLabel(string text)
        {
            if (text == null)
            {
                return null;
            }
            return Regex.Replace(text, @"\b(Customer|customer|Order|order)", match =>
            {
                string label = match.Value.ToLowerInvariant() == "customer" ? NewCustomerLabel : NewOrderLabel;
                return char.IsLower(match.Value[0]) ? label.ToLowerInvariant() : label;
            });
        }
    }
}
