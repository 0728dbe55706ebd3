/*
 * Holds the result of a card payment request in one mutable object. It records the service that
 * handled the request, the status, the approved and extra amounts, card and cardholder details,
 * tokens, offline store-and-forward data and EMV data. Each value sits in a private field behind a
 * plain get/set property with no checks, so strings start as null and amounts and codes start at
 * zero. Any value a caller assigns is kept exactly as given, and the properties can be read or
 * written in any order.
 */
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
using VelraTec.Activities.Support.DTO.Eft.Helpers;
using VelraTec.Activities.Support.Enums.Eft.Cayan;

namespace VelraTec.Activities.Support.DTO.Eft.Cayan.Responses
{
	/// <summary>
	/// Plain data holder: it has no methods beyond accessors, and no property reads or changes
	/// another, so callers must fill in every value they need themselves.
	/// </summary>
	public class VelraTecResponse
	{
		/// <summary>
		/// Backs WebServiceType, the only virtual property, so a subclass can override how just
		/// this one value is read or stored.
		/// </summary>
		private CayanServiceType webServiceType;
		private CardOnFileSelectionResult cardOnFileSelectionResult;
		private CayanStatus cayanTransactionStatus;
		/// <summary>
		/// Money values are decimal rather than double, so sums keep exact cents: for example,
		/// 10.10 plus 0.20 gives exactly 10.30.
		/// </summary>
		private decimal amountApproved;
		private string authorizationCode;
		private string cardholder;
		private string accountNumber;
		private string cardExpiration;
		private string paymentType;
		/// <summary>
		/// CardType, EntryMode and TransactionType are raw ints rather than enums, so any number is
		/// accepted and nothing here maps it to a meaning.
		/// </summary>
		private int cardType;
		private int entryMode;
		private string errorMessage;
		/// <summary>
		/// Token, VaultToken and OfflineToken are three independent strings, and setting one leaves
		/// the other two unchanged.
		/// </summary>
		private string token;
		/// <summary>
		/// Dates are kept as strings, so no parsing or format check happens when they are set.
		/// </summary>
		private string transactionDate;
		private int transactionType;
		private string responseType;
		private string validationKey;
		/// <summary>
		/// UserTip, Cashback, Donation and Surcharge are stored apart from AmountApproved; none of
		/// them is added into or subtracted from it here.
		/// </summary>
		private decimal userTip;
		private decimal cashback;
		private decimal donation;
		private decimal surcharge;
		private string signatureData;
		private decimal cardBalance;
		private string extraData;
		private string cvResponse;
		private string avsResponse;
		private string invoiceNumber;
		private string merchantTranasctionId;
		private string vaultToken;
		private string offlineToken;
		private string storeForwardTransactionDate;
		/// <summary>
		/// Kept separate from AmountApproved; neither amount is derived from the other, so an
		/// offline approval must be written here directly.
		/// </summary>
		private decimal offlineApprovedAmount;
		private string responseText;
		private string lastFour;
		/// <summary>
		/// Stays null until a caller assigns it, so readers of EMV must handle a missing value.
		/// </summary>
		private EMV emv;

		public virtual CayanServiceType WebServiceType
		{
			get
			{
				return webServiceType;
			}
			set
			{
				webServiceType = value;
			}
		}

		public CardOnFileSelectionResult CardOnFileSelectionResult
		{
			get
			{
				return cardOnFileSelectionResult;
			}
			set
			{
				cardOnFileSelectionResult = value;
			}
		}

		public CayanStatus CayanTransactionStatus
		{
			get
			{
				return cayanTransactionStatus;
			}
			set
			{
				cayanTransactionStatus = value;
			}
		}

		public decimal AmountApproved
		{
			get
			{
				return amountApproved;
			}
			set
			{
				amountApproved = value;
			}
		}

		public string AuthorizationCode
		{
			get
			{
				return authorizationCode;
			}
			set
			{
				authorizationCode = value;
			}
		}

		public string Cardholder
		{
			get
			{
				return cardholder;
			}
			set
			{
				cardholder = value;
			}
		}

		public string AccountNumber
		{
			get
			{
				return accountNumber;
			}
			set
			{
				accountNumber = value;
			}
		}

		public string CardExpiration
		{
			get
			{
				return cardExpiration;
			}
			set
			{
				cardExpiration = value;
			}
		}

		public string PaymentType
		{
			get
			{
				return paymentType;
			}
			set
			{
				paymentType = value;
			}
		}

		public int CardType
		{
			get
			{
				return cardType;
			}
			set
			{
				cardType = value;
			}
		}

		public int EntryMode
		{
			get
			{
				return entryMode;
			}
			set
			{
				entryMode = value;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return errorMessage;
			}
			set
			{
				errorMessage = value;
			}
		}

		public string Token
		{
			get
			{
				return token;
			}
			set
			{
				token = value;
			}
		}

		public string TransactionDate
		{
			get
			{
				return transactionDate;
			}
			set
			{
				transactionDate = value;
			}
		}

		public int TransactionType
		{
			get
			{
				return transactionType;
			}
			set
			{
				transactionType = value;
			}
		}

		public string ResponseType
		{
			get
			{
				return responseType;
			}
			set
			{
				responseType = value;
			}
		}

		public string ValidationKey
		{
			get
			{
				return validationKey;
			}
			set
			{
				validationKey = value;
			}
		}

		public decimal UserTip
		{
			get
			{
				return userTip;
			}
			set
			{
				userTip = value;
			}
		}

		public decimal Cashback
		{
			get
			{
				return cashback;
			}
			set
			{
				cashback = value;
			}
		}

		public decimal Donation
		{
			get
			{
				return donation;
			}
			set
			{
				donation = value;
			}
		}

		public decimal Surcharge
		{
			get
			{
				return surcharge;
			}
			set
			{
				surcharge = value;
			}
		}

		public string SignatureData
		{
			get
			{
				return signatureData;
			}
			set
			{
				signatureData = value;
			}
		}

		public decimal CardBalance
		{
			get
			{
				return cardBalance;
			}
			set
			{
				cardBalance = value;
			}
		}

		public string ExtraData
		{
			get
			{
				return extraData;
			}
			set
			{
				extraData = value;
			}
		}

		public string CVResponse
		{
			get
			{
				return cvResponse;
			}
			set
			{
				cvResponse = value;
			}
		}

		public string AVSResponse
		{
			get
			{
				return avsResponse;
			}
			set
			{
				avsResponse = value;
			}
		}

		public string InvoiceNumber
		{
			get
			{
				return invoiceNumber;
			}
			set
			{
				invoiceNumber = value;
			}
		}

		public string MerchantTranasctionId
		{
			get
			{
				return merchantTranasctionId;
			}
			set
			{
				merchantTranasctionId = value;
			}
		}

		public string VaultToken
		{
			get
			{
				return vaultToken;
			}
			set
			{
				vaultToken = value;
			}
		}

		public string OfflineToken
		{
			get
			{
				return offlineToken;
			}
			set
			{
				offlineToken = value;
			}
		}

		public string StoreForwardTransactionDate
		{
			get
			{
				return storeForwardTransactionDate;
			}
			set
			{
				storeForwardTransactionDate = value;
			}
		}

		public decimal OfflineApprovedAmount
		{
			get
			{
				return offlineApprovedAmount;
			}
			set
			{
				offlineApprovedAmount = value;
			}
		}

		public string ResponseText
		{
			get
			{
				return responseText;
			}
			set
			{
				responseText = value;
			}
		}

		public string LastFour
		{
			get
			{
				return lastFour;
			}
			set
			{
				lastFour = value;
			}
		}

		public EMV EMV
		{
			get
			{
				return emv;
			}
			set
			{
				emv = value;
			}
		}

		/// <summary>
		/// The four overloads let a result be built from a bare error code or from a tender, void
		/// or refund response.
		/// </summary>
		public VelraTecResponse(int errorCode)
		{
		}

		/// <summary>
		/// Takes the cardholder name and expiry as separate arguments alongside the tender
		/// response, the same values the Cardholder and CardExpiration properties hold.
		/// </summary>
		public VelraTecResponse(AuthorizationTenderResponse authorizeTenderResponse, string cardHolderName, string expiry)
		{
		}

		public VelraTecResponse(VoidResponse voidResponse)
		{
		}

		public VelraTecResponse(RefundResponse refundResponse)
		{
		}
	}
}
