/*
 * Combines the results of six card-payment steps (card auth, card read, manual read,
 * authorization, inquire and BIN) into one tender result, taking each reported value from
 * whichever step response is present. Each response sits in a plain property paired with a public
 * IsDefined flag, and most getters test the flags rather than the references, so a caller must set
 * a flag only after assigning the matching response. Card-field getters mostly try AuthCard first,
 * then ReadCard, then ReadManual. Within a branch, GetFirstValue walks a list of extractor methods
 * and returns the first non-null result. ExpiryPart splits the expiry into month and year.
 */
using Newtonsoft.Json;
using System.Linq;
using VelraTec.Activities.Support.DTO.Eft.Bolt.Response;

namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Response
{
    public partial class AuthorizationTenderResponse
    {
        private AuthCardResponse authCardResponse;

        public AuthCardResponse AuthCardResponse
        {
            get
            {
                return authCardResponse;
            }

            set
            {
                authCardResponse = value;
            }
        }

        
        /// <summary>
        /// Setting AuthCardResponse does not set this flag; the two are kept in step by the caller,
        /// and getters that see the flag true dereference AuthCardResponse without a null check.
        /// </summary>
        public bool AuthCardResponseIsDefined;
        
        private ReadCardResponse readCardResponse;

        public ReadCardResponse ReadCardResponse
        {
            get
            {
                return readCardResponse;
            }

            set
            {
                readCardResponse = value;
            }
        }

        
        public  bool ReadCardResponseIsDefined;

        private ReadManualResponse readManualResponse;

        public ReadManualResponse ReadManualResponse
        {
            get
            {
                return readManualResponse;
            }

            set
            {
                readManualResponse = value;
            }
        }

        
        public  bool ReadManualResponseIsDefined;

        private AuthorizationResponse authorizationResponse;

        public AuthorizationResponse AuthorizationResponse
        {
            get
            {
                return authorizationResponse;
            }

            set
            {
                authorizationResponse = value;
            }
        }

        
        public bool AuthorizationResponseIsDefined;

        private InquireResponse inquireResponse;

        public InquireResponse InquireResponse
        {
            get
            {
                return inquireResponse;
            }

            set
            {
                inquireResponse = value;
            }
        }

        
        public bool InquireResponseIsDefined;

        private BinResponse binResponse;

        public BinResponse BinResponse
        {
            get
            {
                return binResponse;
            }

            set
            {
                binResponse = value;
            }
        }
        
        public bool BinResponseIsDefined;
        

        /// <summary>
        /// Which sources are consulted, and in what order, depends on the capture path: an AuthCard
        /// branch prefers its own token, a ReadCard branch its token and then AuthCardTokenIfHeld
        /// last, and a manual branch only three sources.
        /// </summary>
        public string AccountNumber
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get

            {
                // AuthCard wins over ReadCard and ReadManual when more than one flag is set, so
                // the ReadCard sources are never consulted in that case.
                if (this.AuthCardResponseIsDefined)
                {
                    return GetFirstValue(
                        AuthCardToken,
                        AuthorizationAccountNumber,
                        AuthorizationToken,
                        InquireAccount,
                        InquireToken);
                } else if(this.ReadCardResponseIsDefined)
                {
                    return GetFirstValue(
                        ReadCardToken,
                        AuthorizationAccountNumber,
                        AuthorizationToken,
                        InquireAccount,
                        InquireToken,
                        AuthCardTokenIfHeld
                        );
                } else if(this.ReadManualResponseIsDefined)
                {
                    return GetFirstValue(
                        ReadManualToken,
                        AuthorizationAccountNumber,
                        InquireAccount
                        );
                } else
                {
                    // With no capture response defined, authorization and inquire data are ignored
                    // even if present.
                    return string.Empty;
                }
            }
        }

        public string AuthorizationCode
        {
            get
            {
                if (this.AuthorizationResponseIsDefined)
                {
                    return this.AuthorizationResponse.AuthorizationCode;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        
        /// <summary>
        /// The two card responses expose EMV data under different members, RawEmvData for AuthCard
        /// and EmvData for ReadCard.
        /// </summary>
        public string EmvData
        {
            get
            {
                if (this.AuthCardResponseIsDefined)
                {
                    return AuthCardResponse.RawEmvData;
                }
                else if (this.ReadCardResponseIsDefined)
                {
                    return ReadCardResponse.EmvData;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        
        public bool IsManualEntry
        {
            get
            {
                return ReadManualResponseIsDefined;
            }
        }

        public bool IsChip
        {
            get
            {
                // A manually keyed card gives false, and so does a result with only authorization
                // or inquire data.
                return AuthCardResponseIsDefined || ReadCardResponseIsDefined;
            }
        }

        public bool IsDebit
        {
            get
            {
                if (this.AuthCardResponseIsDefined)
                {
                    return this.AuthCardResponse.IsDebit;
                }
                else if (this.ReadCardResponseIsDefined)
                {
                    return this.ReadCardResponse.IsDebit;
                }
                else if (this.ReadManualResponseIsDefined)
                {
                    return this.ReadManualResponse.IsDebit;
                }
                else
                {
                    return false;
                }
            }

            // Only a manual read can be changed here; when a card response is defined, or nothing
            // is defined, the assigned value is silently dropped.
            set
            {
                //set that it's credit/debit.
                if (ReadManualResponseIsDefined)
                    ReadManualResponse.IsDebit = value;
            }
        }

        public bool IsApproved
        {
            get
            {
                // A declined or missing authorization gives false whatever the card responses say.
                return AuthorizationResponseIsDefined && AuthorizationResponse.ResponseStatus == Constants.ResponseStatus.Accepted;
            }
        }

        public decimal ApprovedAmount
        {
            get
            {
                if (IsApproved)
                {
                    // If AuthorizedAmount does not parse with the current culture, TryParse leaves
                    // amount at 0, so an approval with an unreadable amount reports 0 rather than
                    // throwing; "12.50" gives 12.50m.
                    decimal.TryParse(AuthorizationResponse.AuthorizedAmount, out decimal amount);
                    return amount;
                }
                else
                {
                    return 0;
                }
            }
        }
        
        /// <summary>
        /// Unlike AccountNumber, tokens are tried before account numbers here, so when both exist
        /// the two properties can return different values.
        /// </summary>
        public string Token
        {
            get
            {
                if (this.AuthCardResponseIsDefined)
                {
                    return GetFirstValue(
                        AuthCardToken,
                        AuthorizationToken,
                        InquireToken,
                        AuthorizationAccountNumber,
                        InquireAccount);
                } 
                else if(this.ReadCardResponseIsDefined)
                {
                    return GetFirstValue(
                        ReadCardToken,
                        AuthorizationToken,
                        InquireToken,
                        AuthCardTokenIfHeld);
                } else if(this.ReadManualResponseIsDefined)
                {
                    return GetFirstValue(
                        ReadManualToken,
                        AuthorizationToken,
                        InquireToken,
                        AuthorizationAccountNumber,
                        InquireAccount);
                } else
                {
                    return string.Empty;
                }
            }
        }
        
        public string Bin
        {
            get
            {
                // Only the AuthCard branch falls back to AuthorizationBin after the low and high
                // BIN extractors.
                if (this.AuthCardResponseIsDefined)
                {
                    return GetFirstValue(
                        BinLow,
                        BinHigh,
                        AuthorizationBin
                        );
                } else if(this.ReadCardResponseIsDefined)
                {
                   return GetFirstValue(
                        BinLow,
                        BinHigh
                        );
                } else if(this.ReadManualResponseIsDefined)
                {
                    // Manual entry always gives an empty BIN, even if inquire data holds one.
                    return string.Empty;
                } else if(this.InquireResponseIsDefined)
                {
                    return GetFirstValue(
                        BinLow,
                        BinHigh
                        );
                } else
                {
                    return string.Empty;
                }
            }
        }

        public string AccountLastFour
        {
            get
            {
                if (this.AuthCardResponseIsDefined)
                {
                    return GetFirstValue(
                        AuthCardLastFour,
                        InquireLastFour,
                        AuthorizationAccountNumberLastFour,
                        AuthorizationTokenLastFour,
                        InquireTokenLastFour);
                } else if(this.ReadCardResponseIsDefined)
                {
                    return GetFirstValue(
                        ReadCardLastFour,
                        InquireLastFour);
                } else if(this.ReadManualResponseIsDefined)
                {
                    return GetFirstValue(
                        ReadManualLastFour
                        );
                } else
                {
                    return string.Empty;
                }
            }
        }
        
        public string RetrievalReferenceNumber
        {
            get
            {
                if(this.AuthorizationResponseIsDefined)
                {
                    return AuthorizationResponse.RetrievalReferenceNumber;
                } else
                {
                    return string.Empty;
                }
            }
        }
        
        public string ExpiryMonth
        {
            get
            {
                if(this.AuthCardResponseIsDefined)
                {
                    // Offset 0 takes the two month digits from the first non-null expiry source.
                    return ExpiryPart(GetFirstValue(
                        AuthCardExpiry
                        ), 0);
                } else if(this.ReadCardResponseIsDefined)
                {
                    return ExpiryPart(GetFirstValue(
                        ReadCardExpiry
                        ), 0);
                } else if(this.ReadManualResponseIsDefined)
                {
                    return ExpiryPart(GetFirstValue(
                        ReadManualExpiry
                        ), 0);
                } else if(this.InquireResponseIsDefined)
                {
                    return ExpiryPart(GetFirstValue(
                        InquireExpiry
                        ), 0);
                } else
                {
                    return string.Empty;
                }
            }
        }

        public string ExpiryYear
        {
            get
            {
                if(this.AuthCardResponseIsDefined)
                {
                    // Offset 2 takes the two year digits; with an expiry of "1225" this gives
                    // "25".
                    return ExpiryPart(GetFirstValue(
                        AuthCardExpiry
                        ), 2);
                } else if (this.ReadCardResponseIsDefined)
                {
                    return ExpiryPart(GetFirstValue(
                        ReadCardExpiry
                        ), 2);
                }
                else if (this.ReadManualResponseIsDefined)
                {
                    return ExpiryPart(GetFirstValue(
                        ReadManualExpiry
                        ), 2);
                } else if(this.InquireResponseIsDefined)
                {
                    return ExpiryPart(GetFirstValue(
                        InquireExpiry
                        ), 2);
                } else
                {
                    return string.Empty;
                }
            }
        }
        
        public string ResponseCode
        {
            get
            {
                // The order differs from the card-field getters: read responses come before
                // authorization, and AuthCard and Inquire are checked last.
                if (this.ReadCardResponseIsDefined)
                {
                    return this.ReadCardResponse.ResponseCode;
                }
                else if (this.ReadManualResponseIsDefined)
                {
                    return this.ReadManualResponse.ResponseCode;
                }
                else if (this.AuthorizationResponseIsDefined)
                {
                    return this.AuthorizationResponse.ResponseCode;
                }
                else if (this.AuthCardResponseIsDefined)
                {
                    return this.AuthCardResponse.ResponseCode;
                }
                else if (this.InquireResponseIsDefined)
                {
                    return this.InquireResponse.ResponseCode;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string ResponseText
        {
            get
            {
                if(this.ReadCardResponseIsDefined)
                {
                    return ReadCardResponse.ResponseText;
                } else if(this.ReadManualResponseIsDefined)
                {
                    return ReadManualResponse.ResponseText;
                } else if(this.AuthorizationResponseIsDefined)
                {
                    return AuthorizationResponse.ResponseText;
                } else if(this.AuthCardResponseIsDefined)
                {
                    return AuthCardResponse.ResponseText;
                } else if(this.InquireResponseIsDefined)
                {
                    return InquireResponse.ResponseText;
                } else
                {
                    return string.Empty;
                }

            }
        }
        
        public string Signature
        {
            get
            {
                // A defined read response hides any AuthCard signature, so a value assigned
                // through the setter while ReadCard is also defined is not read back.
                if(this.ReadCardResponseIsDefined)
                {
                    return string.Empty;
                } else if(this.ReadManualResponseIsDefined)
                {
                    return string.Empty;
                } else if(this.AuthCardResponseIsDefined)
                {
                    return AuthCardResponse.Signature;
                } else
                {
                    return string.Empty;
                }
            }

            set
            {
                if(this.AuthCardResponseIsDefined)
                {
                    AuthCardResponse.Signature = value;
                }
            }
        }

        public bool IsTenderCancelled
        {
            get
            {
                // Every result that is not an accepted authorization counts as cancelled,
                // including declines and tenders that never reached authorization.
                return !IsApproved;
            }
        }


        public int ErrorCode
        {
            get
            {
                // Unlike the getters above, these branches test for null instead of the IsDefined
                // flags, and authorization comes first.
                if(this.AuthorizationResponse != null)
                {
                    // int.Parse throws when the response code is null or not numeric, so this
                    // getter is only safe to read when the chosen response carries a numeric code.
                    return int.Parse(this.AuthorizationResponse.ResponseCode);
                }
                if(this.ReadCardResponse != null)
                {
                    return int.Parse(this.ReadCardResponse.ResponseCode);
                }
                if(this.ReadManualResponse != null)
                {
                    return int.Parse(this.ReadManualResponse.ResponseCode);
                }

                // Zero is returned only when none of the three responses is assigned; AuthCard and
                // Inquire codes are never considered.
                return 0;
            }
        }

        public string ErrorMessage
        {
            get
            {
                if(this.AuthorizationResponse != null)
                {
                    return this.AuthorizationResponse.ResponseText;
                }
                if(this.ReadCardResponse != null)
                {
                    return this.ReadCardResponse.ResponseText;
                }
                if(this.ReadManualResponse != null)
                {
                    return this.ReadManualResponse.ResponseText;
                }

                return string.Empty;

            }
        }
        
        /// <summary>
        /// The expiry is MMYY: the month is its first two digits, the year its last two.
        /// </summary>
        private static string ExpiryPart(string expiry, int start)
        {
            // A null expiry or one too short for the requested offset gives an empty string; for
            // example, "12" with offset 2 gives an empty string.
            return expiry != null && expiry.Length >= start + 2 ? expiry.Substring(start, 2) : string.Empty;
        }

        /// <summary>
        /// Each argument is a method returning string; the Select is lazy, so extractors run in
        /// order and stop at the first one that returns a non-null value, and later ones are not
        /// called.
        /// </summary>
        private string GetFirstValue(params System.Func<string>[] extractDataFuncs)
        {
            // An empty string counts as a value and ends the search. DefaultIfEmpty only applies
            // to an empty argument list, so if every extractor returns null the result is null,
            // not an empty string.
            return extractDataFuncs.Select(extractData => extractData()).DefaultIfEmpty(string.Empty).FirstOrDefault(value => value != null);
        }
    }
}
