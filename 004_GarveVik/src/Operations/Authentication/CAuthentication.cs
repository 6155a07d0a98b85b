/*
 * Computes lowercase hex MD5 hashes of text and of passwords joined with an optional user name and
 * salt, and adds the tfHashedPassword column to the users table when it is missing. The private
 * Internal_ methods do the work. Each public interface method wraps one of them: it turns null
 * arguments into empty strings, passes any exception to SetError and returns false, and returns
 * true otherwise. So a true return means only that the call ran, and the actual answer comes back
 * through a ref parameter. SaltWithUserName and Salt decide what the two-argument password hash
 * mixes in.
 */
using BELRATIA.Data;
using BELRATIA.Data.Query;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GarveVik.Operations.Authentication
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    internal partial class CAuthentication : COperation, IAuthentication
    {
        /// <summary>
        /// Opens its own OleDb connection from the operator's connection string, and the using
        /// block disposes it once the update ends.
        /// </summary>
        private void Internal_UpdateDatabaseIfNeccessary()
        {
            using (System.Data.OleDb.OleDbConnection connection = new System.Data.OleDb.OleDbConnection(ConnectionString))
            {
                connection.Open();

                Internal_UpdateDatabaseIfNeccessary(connection);
            }
        }

        private void Internal_UpdateDatabaseIfNeccessary(System.Data.IDbConnection Connection)
        {
            // tfHashedPassword
            try
            {
                // The {1} slot gets either " COLUMN" or nothing, so the statement reads "ADD
                // COLUMN" or "ADD" depending on which text the syntax helper picks.
                String sColumnSyntax = DatabaseSyntax.Switch(" COLUMN", "");

                CQuery query = new CQuery(Connection, String.Format("ALTER TABLE {0} ADD{1} tfHashedPassword {2}", CConstants.TableUsers, sColumnSyntax, DatabaseSyntax.String(50)));
                query.ExecuteNonQuery();
            }
            catch
            {
                // Only a column that is there already lets the failed ALTER pass.
                new CQuery(Connection, "SELECT tfHashedPassword FROM regAnvandare WHERE 1 = 0").ExecuteNonQuery();
            }
        }

        private String Internal_Hash(String String)
        {
            // Writes each byte as two lowercase hex digits, so the 16-byte MD5 digest becomes a
            // 32-character string.
            Func<Byte[], String> ByteArrayToString = (Data) =>
            {
                StringBuilder sb = new StringBuilder(Data.Length * 2);
                for (int i = 0; i < Data.Length; i++)
                    sb.Append(Data[i].ToString("x2"));
                return sb.ToString();
            };

            using (MD5CryptoServiceProvider md5sum = new MD5CryptoServiceProvider())
            {
                // The input is encoded as UTF-8 before hashing, so non-ASCII characters hash by
                // their UTF-8 bytes.
                return ByteArrayToString(md5sum.ComputeHash(Encoding.UTF8.GetBytes(String)));
            }
        }

        private String Internal_HashPassword(String UserName, String Password)
        {
            // The user name is included only when SaltWithUserName is set, and a null Salt is
            // treated as empty.
            return Internal_HashPassword(SaltWithUserName ? UserName : "", Password, Salt ?? "");
        }

        private String Internal_HashPassword(String UserName, String Password, String Salt)
        {
            // Joins the non-empty parts with "|" in the order password, user name, salt. For
            // example, ("anna", "pw", "s") hashes "pw|anna|s", while ("", "pw", "") hashes just
            // "pw".
            List<String> list = new List<string>(3);

            if (!String.IsNullOrEmpty(Password))
                list.Add(Password);
            if (!String.IsNullOrEmpty(UserName))
                list.Add(UserName);
            if (!String.IsNullOrEmpty(Salt))
                list.Add(Salt);

            return Internal_Hash(String.Join("|", list.ToArray()));
        }

        #region Implementation of IAuthentication interface.
        public Boolean UpdateDatabaseIfNeccessary()
        {
            try
            {
                Internal_UpdateDatabaseIfNeccessary();
                return true;
            }
            catch (Exception e)
            {
                // The error goes to the operator through SetError, and the false return tells the
                // caller to look there.
                SetError(e);
                return false;
            }
        }

        public Boolean UpdateUserPasswordIfNeccessary(String UserId)
        {
            try
            {
                Internal_UpdateUserPasswordIfNeccessary(UserId ?? "");
                return true;
            }
            catch (Exception e)
            {
                SetError(e);
                return false;
            }
        }

        public Boolean UpdateUserPasswordsIfNeccessary()
        {
            try
            {
                Internal_UpdateUserPasswordsIfNeccessary();
                return true;
            }
            catch (Exception e)
            {
                SetError(e);
                return false;
            }
        }

        /// <summary>
        /// HashedString is set only on success. A null input hashes as the empty string.
        /// </summary>
        public Boolean Hash(String String, ref String HashedString)
        {
            try
            {
                HashedString = Internal_Hash(String ?? "");
                return true;
            }
            catch (Exception e)
            {
                SetError(e);
                return false;
            }
        }

        public Boolean HashPassword(String UserName, String Password, ref String HashedPassword)
        {
            try
            {
                // This uses the SaltWithUserName and Salt properties, whereas HashPassword2 takes
                // the salt explicitly and always passes the user name through.
                HashedPassword = Internal_HashPassword(UserName ?? "", Password ?? "");
                return true;
            }
            catch (Exception e)
            {
                SetError(e);
                return false;
            }
        }

        public Boolean HashPassword2(String UserName, String Password, String Salt, ref String HashedPassword)
        {
            try
            {
                HashedPassword = Internal_HashPassword(UserName ?? "", Password ?? "", Salt ?? "");
                return true;
            }
            catch (Exception e)
            {
                SetError(e);
                return false;
            }
        }

        public Boolean ChangePassword(String UserId, String Password, Boolean UpdateAllWithSameUserName)
        {
            try
            {
                Internal_ChangePassword(UserId ?? "", Password ?? "", UpdateAllWithSameUserName);
                return true;
            }
            catch (Exception e)
            {
                SetError(e);
                return false;
            }
        }

        /// <summary>
        /// Result carries whether the credentials matched, while the return value only reports
        /// whether the check ran without an exception.
        /// </summary>
        public Boolean ValidateUser(String UserName, String Password, ref Boolean Result)
        {
            try
            {
                Result = Internal_ValidateUser(UserName ?? "", Password ?? "");
                return true;
            }
            catch (Exception e)
            {
                SetError(e);
                return false;
            }
        }

        public Boolean SaltWithUserName { get; set; }
        public String Salt { get; set; }
        #endregion

        internal CAuthentication(COperator Operator)
            : base(Operator)
        {
            // With these defaults, a two-argument password hash covers the password alone.
            SaltWithUserName = false;
            Salt = "";
        }
    }
}
