// Stand-in for Paytm's checksum library, which no registry serves: an HMAC-SHA256 over the
// parameters sorted by name (value|value|...), keyed with the merchant key, in Base64.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace paytm
{
    public static class CheckSum
    {
        public static string generateCheckSum(string key, Dictionary<string, string> parameters)
        {
            string text = string.Join("|", parameters.Where(p => p.Key != "CHECKSUMHASH").OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Value ?? ""));
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }

        public static bool verifyCheckSum(string key, Dictionary<string, string> parameters, string checksum)
        {
            return generateCheckSum(key, parameters) == checksum;
        }
    }
}
