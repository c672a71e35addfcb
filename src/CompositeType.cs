/*
 * Carries a flag and a text value as data contract members through plain get and set properties.
 */
using System.Runtime.Serialization;
using System.Web;

namespace EvdaDex
{
    [DataContract]
    public class CompositeType
    {
        /// <summary>
        /// DataContractSerializer skips these initializers when reading, so members missing from
        /// the input arrive as false and null.
        /// </summary>
        bool boolValue = true;
        string stringValue = "Hello ";

        [DataMember]
        public bool BoolValue
        {
            get { return boolValue; }
            set { boolValue = value; }
        }

        [DataMember]
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }
    }
}
