/*
 * Response contract for an order: payment id, transaction id, token and type, then optional
 * strings such as SUCCESS_URL, FAIL_URL, MID, CHANNEL_ID, EMAIL and MOBILE, ending with
 * SERVER_DATETIME. The first four members are always written, with unset ints emitted as 0 and
 * unset strings as null. Members 5 to 13 use EmitDefaultValue = false and are left out of the
 * output when null.
 */
using System.Runtime.Serialization;
using EvdaDex.Classes.childclasses;

namespace EvdaDex.Classes
{
    [DataContract]
    public class CreateOrderCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public int PAYMENTID { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public string TRANSACTIONID { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public string PAY_TOKEN { get; set; }

        [DataMember(IsRequired = false, Order = 4)]
        public int PAY_TYPE { get; set; }

        /// <summary>
        /// From here through MOBILE, a null string is dropped from the serialized form instead of
        /// appearing as a null member, while an empty string is still written.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 5)]
        public string SUCCESS_URL { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 6)]
        public string FAIL_URL { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 7)]
        public string PROD_INFO { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 8)]
        public string MID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 9)]
        public string INDUSTRY_TYPE_ID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 10)]
        public string CHANNEL_ID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 11)]
        public string WEBSITE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 12)]
        public string EMAIL { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 13)]
        public string MOBILE { get; set; }

        /// <summary>
        /// Order 101 is higher than every other member's, so the timestamp is always the last
        /// element serialized.
        /// </summary>
        [DataMember(IsRequired = false, Order = 101)]
        public long SERVER_DATETIME { get; set; }

    }
}
