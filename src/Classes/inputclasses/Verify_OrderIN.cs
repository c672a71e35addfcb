/*
 * Order-verification input: a required PAYMENTID and TRANSACTIONID, optional pay type, pay method
 * and HASH, and a nested PAYTM_RESPONSE object made up of string fields.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Verify_OrderIN
    {
        /// <summary>
        /// An int, so [Required] cannot reject an omitted value; it binds as 0.
        /// </summary>
        [DataMember]
        [Required]
        public int PAYMENTID { get; set; }

        [DataMember]
        [Required]
        public string TRANSACTIONID { get; set; }

        [DataMember]
        public int PAY_TYPE { get; set; }

        [DataMember]
        public int PAY_METHOD { get; set; }

        [DataMember]
        public string HASH { get; set; }

        [DataMember]
        public PAYTM_RESPONSE PAYTM_RESPONSE { get; set; }
    }

    /// <summary>
    /// Has no DataContract attribute, so it is read as a plain type whose public properties are
    /// matched by name. Every field, including TXNAMOUNT and TXNDATE, stays as unparsed text.
    /// </summary>
    public class PAYTM_RESPONSE
    {
        public string CHECKSUMHASH { get; set; }
        public string STATUS { get; set; }
        public string BANKNAME { get; set; }
        public string ORDERID { get; set; }
        public string TXNAMOUNT { get; set; }
        public string TXNDATE { get; set; }
        public string MID { get; set; }
        public string TXNID { get; set; }
        public string RESPCODE { get; set; }
        public string PAYMENTMODE { get; set; }
        public string BANKTXNID { get; set; }
        public string CURRENCY { get; set; }
        public string GATEWAYNAME { get; set; }
        public string RESPMSG { get; set; }
    }
}
