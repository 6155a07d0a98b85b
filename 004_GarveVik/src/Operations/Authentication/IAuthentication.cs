/*
 * COM contract for password hashing, password changes, user validation and updating stored data.
 * Every method returns a Boolean, while hashes and the validation outcome come back through ref
 * parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace GarveVik.Operations.Authentication
{
    [ComVisible(true)]
    public interface IAuthentication
    {
        Boolean UpdateDatabaseIfNeccessary();
        Boolean UpdateUserPasswordIfNeccessary(String UserId);
        Boolean UpdateUserPasswordsIfNeccessary();

        Boolean Hash(String String, ref String HashedString);

        Boolean HashPassword(String UserName, String Password, ref String HashedPassword);
        /// <summary>
        /// Unlike HashPassword, this variant takes the salt as an argument.
        /// </summary>
        Boolean HashPassword2(String UserName, String Password, String Salt, ref String HashedPassword);

        Boolean ChangePassword(String UserId, String Password, Boolean UpdateAllWithSameUserName);
        Boolean ValidateUser(String UserName, String Password, ref Boolean Result);

        Boolean SaltWithUserName { get; set; }
        String Salt { get; set; }
    }
}
