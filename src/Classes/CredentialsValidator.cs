namespace EvdaDex.Classes
{
    public class CredentialsValidator
    {
        /// <summary>
        /// A token is built only for a real registration id.
        /// </summary>
        public bool IsValid(int creds)
        {
            return creds > 0;
        }
    }
}
