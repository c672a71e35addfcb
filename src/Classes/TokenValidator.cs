/*
 * Checks a token by counting registration rows whose id and token match and whose expiry is later
 * than the local clock; any count other than "0" passes.
 */
using System;
using System.Collections;

namespace EvdaDex.Classes
{
    public class TokenValidator : Common.ITokenValidator
    {
        DBFunctions objDb = new DBFunctions();
        Hashtable parameters = new Hashtable();

        /// <summary>
        /// True when the token is the registration's USER_TOKEN and it has not expired.
        /// </summary>
        public bool IsValid(string token, int REGISTRATIONID)
        {
            // The Hashtable field is reused across calls, and Add throws on a repeated key.
            parameters.Clear();
            parameters.Add("@REGISTRATIONID", REGISTRATIONID);
            parameters.Add("@USER_TOKEN", token);
            parameters.Add("@NOW", DateTime.Now);
            return objDb.SendValue_Parameter("SELECT COUNT(*) FROM STBL_REGISTRATION WHERE REGISTRATIONID=@REGISTRATIONID AND USER_TOKEN=@USER_TOKEN AND USER_TOKEN_EXP>@NOW", parameters) != "0";
        }
    }
}
