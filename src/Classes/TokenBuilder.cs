/*
 * Issues random string tokens through BuildSecureToken, which fills 100 non-zero bytes from a
 * cryptographic generator and Base64-encodes them. Build checks creds first and throws
 * AuthenticationException when the check fails; Build_New does not run that check.
 */
using System;
using System.Security.Authentication;
using System.Security.Cryptography;

namespace EvdaDex.Classes
{
    public class TokenBuilder : Common.ITokenBuilder
    {
        public string Build(int creds)
        {
            var token = string.Empty;
            var credentialsValidator = new CredentialsValidator();
            if (credentialsValidator.IsValid(creds))
            {
                token = BuildSecureToken(100);
            }
            else
            {
                throw new AuthenticationException();
            }
            return token;

        }

        static string BuildSecureToken(int length)
        {
            var secure_byte_array = new byte[length];
            using (var random_number_generator = new RNGCryptoServiceProvider())
            {
                // GetNonZeroBytes gives every byte a value from 1 to 255; because 100 = 33*3 + 1,
                // the 100 bytes encode to 136 Base64 characters ending in "==".
                random_number_generator.GetNonZeroBytes(secure_byte_array);
            }
            return Convert.ToBase64String(secure_byte_array);
        }

        public string Build_New(int creds)
        {
            return BuildSecureToken(100);

        }
    }
}
