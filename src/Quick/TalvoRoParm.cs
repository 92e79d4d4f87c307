/*
 * Builds a set of named settings for one company and one application on top of CCRQParmCommon, and
 * exposes each setting as a public field. The constructor looks up the session's company, adding
 * it and setting isNew when it is absent. It then adds an element for appName under the company
 * node, creates every setting against that element, and collects each one in holdParmlets. A few
 * settings get starting values only when the company is new. Prefix and three static properties
 * supply fixed names, and Prefix depends on a setting that must have been created by the
 * constructor.
 */
using System;
using System.Windows.Forms;
using DALROTIX;
using DALROTIX.Quick;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

namespace DALROTIX.Quick {
	public class TalvoRoParm : CCRQParmCommon {
		/// <summary>
		/// There are three kinds of field. ParmletValue carries a Value. Parmlet is a switch whose
		/// Enabled state Prefix reads for FENSANORSolutions. ParmletQValue can also carry an
		/// OptionType and OptionNumber, as the Bravedex settings show.
		/// </summary>
		public ParmletValue EmailFromAddress;
		public ParmletValue EmailFromName;
		public ParmletValue EmailSubjectMain;
		public ParmletValue EmailBodyMain;
		public ParmletValue EmailSubjectPurchase;
		public ParmletValue EmailBodyPurchase;
		public ParmletValue EmailSMTPServer;
		public ParmletValue EmailBCCAddress;
		public Parmlet EmailSMTP;
		public Parmlet EmailMAPI;
		public ParmletValue EstimateTemplate;
		public ParmletValue InvoiceTemplate;
		public ParmletValue SalesOrderTemplate;
		public ParmletValue PurchaseOrderTemplate;
		public ParmletQValue PurchaseEveryLine;
		public ParmletQValue PurchaseOrderNumber;
		public ParmletValue DefaultPrintOption;
		public ParmletValue DefaultPrintFormEstimate;
		public ParmletValue DefaultPrintFormSalesOrder;
		public ParmletValue DefaultPrintFormInvoice;
		public ParmletValue DefaultPrintFormPick;
		public ParmletValue DefaultPickOption;
		public ParmletValue importLocation;
		public ParmletAuthorize supervisor;
		public Parmlet quantityBreaks;
		public ParmletQValue quantityBreakClass;
		public ParmletValue priceRounding;
		public Parmlet priceUpdateFeature;
		public Parmlet customerSpecialPricing;
		public ParmletValue AccountReceivable;

		/// <summary>
		/// The WelriZa, FENSANOR, GalbeVio and Bravedex fields are declared here but created last
		/// in the constructor, after AlternateFind and PurchaseOrderNumber. Declaration order tells
		/// nothing about creation order.
		/// </summary>
		public Parmlet WelriZa;
		public ParmletQValue WelriZaPerLb;
		public Parmlet FENSANORSolutions;
		public Parmlet BravedexGlass;
		public ParmletQValue BravedexQtyShip;
		public ParmletQValue BravedexSqFt;
		public ParmletQValue BravedexPrice;
		public ParmletQValue BravedexExtension;
		public ParmletQValue BravedexDiscount;
		public Parmlet GalbeVio;
		public ParmletQValue pickCustomField;
		public ParmletValue freightItem;
		public ParmletQValue ExtendedWeight;

		public Parmlet LookupIncludeCost;
		public ParmletValue LookupHorizon;

		public ParmletValue printingEstimateForm;
		public ParmletValue printingSalesOrderForm;
		public ParmletValue printingInvoiceForm;
		public ParmletValue printingPackingForm;
		public ParmletValue printingPurchaseForm;
		public Parmlet AlternatePrinting;
		public Parmlet MarkAsPrinted;
		public ParmletValue copiesEstimateForm;
		public ParmletValue copiesSalesOrderForm;
		public ParmletValue copiesInvoiceForm;
		public ParmletValue copiesPackingForm;
		public ParmletValue copiesPurchaseForm;

		public Parmlet AlternateFind;

		/// <summary>
		/// The base constructor runs first with the same three arguments. After that,
		/// inParm.CurrentSession.CompanyName picks the company, and appName names the application
		/// element.
		/// </summary>
		public TalvoRoParm(string appName, CCRQParmUser inParm, string helpFileName)
		: base(appName, inParm, helpFileName) {
			// All assignments sit inside one try. If any step throws, that field and every field
			// assigned after it stay null.
			try {
				// When FindCompany fails, the company is added and isNew is set. Otherwise isNew
				// keeps whatever the base left. That flag alone decides whether the three starting
				// values below are written.
				if (!FindCompany(inParm.CurrentSession.CompanyName)) {
					isNew = true;
					AddCompany(inParm.CurrentSession.CompanyName);
				}
				// Every setting below is created with applicationNode, so this must be assigned
				// before any of them. AddElement is given appName as both of its name arguments.
				applicationNode = AddElement(companyNode, appName, appName);
				// The string argument is the setting's own name and often differs from the field.
				// Examples are ImportLocation for importLocation, ARAccount for AccountReceivable,
				// SBISUP for supervisor, QtyBreak, PriceUpdate, Picked and CustomFENSANOR. Search
				// by the string, not the field name.
				importLocation = new ParmletValue("ImportLocation", this, applicationNode);
				holdParmlets.Add(importLocation);
				AccountReceivable = new ParmletValue("ARAccount", this, applicationNode);
				holdParmlets.Add(AccountReceivable);
				EmailFromAddress = new ParmletValue("EmailFromAddress", this, applicationNode);
				holdParmlets.Add(EmailFromAddress);
				EmailFromName = new ParmletValue("EmailFromName", this, applicationNode);
				holdParmlets.Add(EmailFromName);
				EmailSubjectMain = new ParmletValue("EmailSubjectMain", this, applicationNode);
				holdParmlets.Add(EmailSubjectMain);
				EmailBodyMain = new ParmletValue("EmailBodyMain", this, applicationNode);
				holdParmlets.Add(EmailBodyMain);
				EmailSubjectPurchase = new ParmletValue("EmailSubjectPurchase", this, applicationNode);
				holdParmlets.Add(EmailSubjectPurchase);
				EmailBodyPurchase = new ParmletValue("EmailBodyPurchase", this, applicationNode);
				holdParmlets.Add(EmailBodyPurchase);
				EmailSMTPServer = new ParmletValue("EmailSMTPServer", this, applicationNode);
				holdParmlets.Add(EmailSMTPServer);
				EmailBCCAddress = new ParmletValue("EmailBCCAddress", this, applicationNode);
				holdParmlets.Add(EmailBCCAddress);
				EmailSMTP = new Parmlet("EmailSMTP", this, applicationNode);
				holdParmlets.Add(EmailSMTP);
				EmailMAPI = new Parmlet("EmailMAPI", this, applicationNode);
				holdParmlets.Add(EmailMAPI);

				EstimateTemplate = new ParmletValue("EstimateTemplate", this, applicationNode);
				holdParmlets.Add(EstimateTemplate);
				InvoiceTemplate = new ParmletValue("InvoiceTemplate", this, applicationNode);
				holdParmlets.Add(InvoiceTemplate);
				SalesOrderTemplate = new ParmletValue("SalesOrderTemplate", this, applicationNode);
				holdParmlets.Add(SalesOrderTemplate);
				PurchaseOrderTemplate = new ParmletValue("PurchaseOrderTemplate", this, applicationNode);
				holdParmlets.Add(PurchaseOrderTemplate);
				PurchaseEveryLine = new ParmletQValue("PurchaseEveryLine", this, applicationNode);
				holdParmlets.Add(PurchaseEveryLine);
				DefaultPrintOption = new ParmletValue("DefaultPrintOption", this, applicationNode);
				// The starting value is written only for a new company, and before the setting is
				// added to holdParmlets. An existing company's choice is therefore not replaced
				// here. The value is the enum member's name as text, so enReportPrint.Ask becomes
				// "Ask".
				if (isNew) {
					DefaultPrintOption.Value = enReportPrint.Ask.ToString();
				}
				holdParmlets.Add(DefaultPrintOption);
				DefaultPickOption = new ParmletValue("DefaultPickOption", this, applicationNode);
				if (isNew) {
					DefaultPickOption.Value = enReportPrint.Ask.ToString();
				}
				holdParmlets.Add(DefaultPickOption);
				DefaultPrintFormEstimate = new ParmletValue("DefaultPrintFormEstimate", this, applicationNode);
				holdParmlets.Add(DefaultPrintFormEstimate);
				DefaultPrintFormSalesOrder = new ParmletValue("DefaultPrintFormSalesOrder", this, applicationNode);
				holdParmlets.Add(DefaultPrintFormSalesOrder);
				DefaultPrintFormInvoice = new ParmletValue("DefaultPrintFormInvoice", this, applicationNode);
				holdParmlets.Add(DefaultPrintFormInvoice);
				DefaultPrintFormPick = new ParmletValue("DefaultPrintFormPick", this, applicationNode);
				holdParmlets.Add(DefaultPrintFormPick);
				// supervisor is the only ParmletAuthorize in the class. It is created and
				// collected the same way as the others.
				supervisor = new ParmletAuthorize("SBISUP", this, applicationNode);
				holdParmlets.Add(supervisor);

				quantityBreaks = new Parmlet("QtyBreak", this, applicationNode);
				holdParmlets.Add(quantityBreaks);
				quantityBreakClass = new ParmletQValue("QtyBreakClass", this, applicationNode);
				holdParmlets.Add(quantityBreakClass);
				customerSpecialPricing = new Parmlet("customerSpecialPricing", this, applicationNode);
				holdParmlets.Add(customerSpecialPricing);
				priceRounding = new ParmletValue("PriceRounding", this, applicationNode);
				holdParmlets.Add(priceRounding);
				priceUpdateFeature = new Parmlet("PriceUpdate", this, applicationNode);
				holdParmlets.Add(priceUpdateFeature);

				pickCustomField = new ParmletQValue("Picked", this, applicationNode);
				holdParmlets.Add(pickCustomField);
				freightItem = new ParmletValue("FreightItem", this, applicationNode);
				holdParmlets.Add(freightItem);
				ExtendedWeight = new ParmletQValue("ExtendedWeight", this, applicationNode);
				holdParmlets.Add(ExtendedWeight);

				LookupIncludeCost = new Parmlet("LookupIncludeCost", this, applicationNode);
				holdParmlets.Add(LookupIncludeCost);
				LookupHorizon = new ParmletValue("LookupHorizon", this, applicationNode);
				// For a new company, LookupHorizon starts as the text "2". Like every Value
				// assigned in this constructor, it is a string, not a number.
				if (isNew) {
					LookupHorizon.Value = "2";
				}
				holdParmlets.Add(LookupHorizon);

				// The five printing settings and the five copies settings are created in the same
				// order: estimate, invoice, packing, purchase, then sales order. In the field
				// declarations, sales order comes second.
				printingEstimateForm = new ParmletValue("printingEstimateForm", this, applicationNode);
				holdParmlets.Add(printingEstimateForm);
				printingInvoiceForm = new ParmletValue("printingInvoiceForm", this, applicationNode);
				holdParmlets.Add(printingInvoiceForm);
				printingPackingForm = new ParmletValue("printingPackingForm", this, applicationNode);
				holdParmlets.Add(printingPackingForm);
				printingPurchaseForm = new ParmletValue("printingPurchaseForm", this, applicationNode);
				holdParmlets.Add(printingPurchaseForm);
				printingSalesOrderForm = new ParmletValue("printingSalesOrderForm", this, applicationNode);
				holdParmlets.Add(printingSalesOrderForm);

				copiesEstimateForm = new ParmletValue("copiesEstimateForm", this, applicationNode);
				holdParmlets.Add(copiesEstimateForm);
				copiesInvoiceForm = new ParmletValue("copiesInvoiceForm", this, applicationNode);
				holdParmlets.Add(copiesInvoiceForm);
				copiesPackingForm = new ParmletValue("copiesPackingForm", this, applicationNode);
				holdParmlets.Add(copiesPackingForm);
				copiesSalesOrderForm = new ParmletValue("copiesSalesOrderForm", this, applicationNode);
				holdParmlets.Add(copiesSalesOrderForm);
				copiesPurchaseForm = new ParmletValue("copiesPurchaseForm", this, applicationNode);
				holdParmlets.Add(copiesPurchaseForm);

				// MarkAsPrinted and AlternatePrinting are plain switches. Unlike
				// DefaultPrintOption, they get no starting value for a new company.
				MarkAsPrinted = new Parmlet("MarkAsPrinted", this, applicationNode);
				holdParmlets.Add(MarkAsPrinted);
				AlternatePrinting = new Parmlet("AlternatePrinting", this, applicationNode);
				holdParmlets.Add(AlternatePrinting);

				AlternateFind = new Parmlet("AlternateFind", this, applicationNode);
				holdParmlets.Add(AlternateFind);

				// PurchaseOrderNumber is declared beside PurchaseEveryLine but created here, near
				// the end. Nothing between them reads it.
				PurchaseOrderNumber = new ParmletQValue("PurchaseOrderNumber", this, applicationNode);
				holdParmlets.Add(PurchaseOrderNumber);

				FENSANORSolutions = new Parmlet("CustomFENSANOR", this, applicationNode);
				holdParmlets.Add(FENSANORSolutions);
				GalbeVio = new Parmlet("GalbeVio", this, applicationNode);
				holdParmlets.Add(GalbeVio);
				WelriZa = new Parmlet("CustomWelriZa", this, applicationNode);
				holdParmlets.Add(WelriZa);
				WelriZaPerLb = new ParmletQValue("CustomWelriZaPerLb", this, applicationNode);
				holdParmlets.Add(WelriZaPerLb);

				BravedexGlass = new Parmlet("CustomBravedexGlass", this, applicationNode);
				holdParmlets.Add(BravedexGlass);
				// The Bravedex option numbers 1 to 5 are assigned out of creation order: QtyShip
				// 1, SqFt 2, Price 3, Extension 4, Discount 5. Each number belongs to its field,
				// not to its position in this list, so keep each pairing when reordering.
				BravedexExtension = new ParmletQValue("CustomBravedexExtension", this, applicationNode);
				// Only the five Bravedex settings have OptionType and OptionNumber set in this
				// class. Each is given Custom and its number before it is added to holdParmlets.
				BravedexExtension.OptionType = enQParmUserType.Custom;
				BravedexExtension.OptionNumber = 4;
				holdParmlets.Add(BravedexExtension);
				BravedexPrice = new ParmletQValue("CustomBravedexPrice", this, applicationNode);
				BravedexPrice.OptionType = enQParmUserType.Custom;
				BravedexPrice.OptionNumber = 3;
				holdParmlets.Add(BravedexPrice);
				BravedexQtyShip = new ParmletQValue("CustomBravedexQtyShip", this, applicationNode);
				BravedexQtyShip.OptionType = enQParmUserType.Custom;
				BravedexQtyShip.OptionNumber = 1;
				holdParmlets.Add(BravedexQtyShip);
				BravedexSqFt = new ParmletQValue("CustomBravedexSqFt", this, applicationNode);
				BravedexSqFt.OptionType = enQParmUserType.Custom;
				BravedexSqFt.OptionNumber = 2;
				holdParmlets.Add(BravedexSqFt);
				BravedexDiscount = new ParmletQValue("CustomBravedexDiscount", this, applicationNode);
				BravedexDiscount.OptionType = enQParmUserType.Custom;
				BravedexDiscount.OptionNumber = 5;
				holdParmlets.Add(BravedexDiscount);
			} catch (Exception exception) {
				// The using block disposes the dialog once ShowDialog returns, that is, after the
				// user closes it.
				using (DALROTIXError dalrotixError = new DALROTIXError("Company setup error, we cannot continue", exception)) {
					dalrotixError.ShowDialog();
				}
			}
		}

		/// <summary>
		/// The prefix is "FENSANOR" only while the FENSANORSolutions switch is on, and "ORDENT" in
		/// every other case; it reads FENSANORSolutions, so it fails if setup stopped before that
		/// field was assigned.
		/// </summary>
		public string Prefix {
			get {
				if (FENSANORSolutions.Enabled) {
					return "FENSANOR";
				}
				return "ORDENT";
			}
		}

		/// <summary>
		/// These three names are static and ignore every company setting. Unlike Prefix, they can
		/// be read without constructing an instance, and they return the same text each time.
		/// </summary>
		public static string DefaultFormName {
			get {
				return "Order";
			}
		}
		public static string EstimateFormName {
			get {
				return "Estimate";
			}
		}

		/// <summary>
		/// SymphonyReportName always yields "SymRep". No setting in this class changes it, so any
		/// switch between report names must happen in the caller.
		/// </summary>
		public static string SymphonyReportName {
			get {
				return "SymRep";
			}
		}
	}
}
