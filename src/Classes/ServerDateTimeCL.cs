/*
 * Data contract carrying one long server date-time value for serialization.
 */
using System.Web;
using System.Runtime.Serialization;

namespace EvdaDex.Classes
{
    [DataContract]
    public class ServerDateTimeCL
    {
        [DataMember(IsRequired = false, Order = 10)] public long SERVER_DATETIME { get; set; }

    }
}
