using System;
using System.Security.Cryptography;
using System.Text;

namespace EasyLinkMSDA.Utilities.Helpers
{
    /// <summary>
    /// Helpers of the infield (iPad) application
    /// </summary>
    public class iPadHelper
    {
        private const string PasswordCharacters = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789";
        private const int PasswordLength = 10;

        /// <summary>
        /// A new random one-off password for the given user to call the EasyBuild iPad web service with
        /// </summary>
        public string GenerateNewPassword(int userID)
        {
            var password = new StringBuilder(PasswordLength);
            for (int i = 0; i < PasswordLength; i++)
            {
                password.Append(PasswordCharacters[RandomNumberGenerator.GetInt32(PasswordCharacters.Length)]);
            }
            return password.ToString();
        }
    }
}
