/*
 * Describes one purchasable package: id, title, current and original amounts, description,
 * duration text, an allowed flag, image and colour strings, and a nested list of Package_DetailsCL
 * feature lines.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using EvdaDex.Classes.childclasses;

namespace EvdaDex.Classes
{
    [DataContract]
    public class SubscriptionPackagesCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public int PACKAGEID { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public string PTITLE { get; set; }

        /// <summary>
        /// AMOUNT and ORIGINAL_AMOUNT are doubles, so a value such as 199.99 travels as binary
        /// floating point, not as an exact decimal.
        /// </summary>
        [DataMember(IsRequired = false, Order = 3)]
        public double AMOUNT { get; set; }

        [DataMember(IsRequired = false, Order = 4)]
        public string DESCRIPTION { get; set; }

        [DataMember(IsRequired = false, Order = 5)]
        public string DURATION { get; set; }

        [DataMember(IsRequired = false, Order = 6)]
        public double ORIGINAL_AMOUNT { get; set; }

        [DataMember(IsRequired = false, Order = 7)]
        public bool PACKAGE_ALLOWED { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 8)]
        public string PACKAGE_IMAGE { get; set; }

        [DataMember(IsRequired = false, Order = 9)]
        public string COLOR_CODE { get; set; }

        /// <summary>
        /// Shares Order 8 with PACKAGE_IMAGE; for equal Order values DataContractSerializer sorts
        /// by name, so PACKAGE_DETAILS comes before PACKAGE_IMAGE, and both come before COLOR_CODE.
        /// </summary>
        [DataMember(IsRequired = false, Order = 8)]
        public List<Package_DetailsCL> PACKAGE_DETAILS { get; set; }

    }
}
