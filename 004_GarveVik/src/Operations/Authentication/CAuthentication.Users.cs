using BELRATIA.Data.Query;
using BELRATIA.Exceptions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace GarveVik.Operations.Authentication
{
    /// <summary>
    /// The password half over regAnvandare: tfId is the user id, tfENamn the user name (the name
    /// the hash is salted with when SaltWithUserName is set), tfLösenord the plain password of old
    /// and tfHashedPassword its hash. A user whose hash is set has no plain password left.
    /// </summary>
    internal partial class CAuthentication
    {
        private class CUser
        {
            public String Id;
            public String UserName;
            public String Password;
            public String HashedPassword;
        }

        /// <summary>
        /// Runs Action on an open connection whose regAnvandare has the tfHashedPassword column.
        /// </summary>
        private T Internal_WithConnection<T>(Func<IDbConnection, T> Action)
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                connection.Open();

                Internal_UpdateDatabaseIfNeccessary(connection);

                return Action(connection);
            }
        }

        /// <summary>
        /// The users that meet Condition; its "?" markers take Values in order, so the text serves
        /// every provider.
        /// </summary>
        private List<CUser> Internal_GetUsers(IDbConnection Connection, String Condition, params String[] Values)
        {
            CQuery query = new CQuery(Connection, String.Format("SELECT [tfId], [tfENamn], [tfLösenord], [tfHashedPassword] FROM {0} WHERE {1}", CConstants.TableUsers, Condition));
            for (int i = 0; i < Values.Length; i++)
                query.AddParameter("@Value" + i, Values[i]);

            List<CUser> users = new List<CUser>();
            using (IDataReader reader = query.ExecuteReader())
                while (reader.Read())
                    users.Add(new CUser()
                    {
                        Id = reader.IsDBNull(0) ? "" : reader.GetString(0),
                        UserName = reader.IsDBNull(1) ? "" : reader.GetString(1),
                        Password = reader.IsDBNull(2) ? "" : reader.GetString(2),
                        HashedPassword = reader.IsDBNull(3) ? "" : reader.GetString(3),
                    });

            return users;
        }

        /// <summary>
        /// Stores the hash of Password for the user and clears the plain password.
        /// </summary>
        private void Internal_SetHashedPassword(IDbConnection Connection, CUser User, String Password)
        {
            CQuery query = new CQuery(Connection, String.Format("UPDATE {0} SET [tfHashedPassword] = ?, [tfLösenord] = NULL WHERE [tfId] = ?", CConstants.TableUsers));
            query.AddParameter("@tfHashedPassword", Internal_HashPassword(User.UserName, Password));
            query.AddParameter("@tfId", User.Id);
            query.ExecuteNonQuery();
        }

        /// <summary>
        /// Hashes the plain password of a user who has no hash yet; a user who has one, or no such
        /// user, is left as it is.
        /// </summary>
        private void Internal_UpdateUserPasswordIfNeccessary(String UserId)
        {
            Internal_WithConnection(connection =>
            {
                foreach (CUser user in Internal_GetUsers(connection, "[tfId] = ?", UserId))
                    if (user.HashedPassword == "")
                        Internal_SetHashedPassword(connection, user, user.Password);
                return true;
            });
        }

        private void Internal_UpdateUserPasswordsIfNeccessary()
        {
            Internal_WithConnection(connection =>
            {
                foreach (CUser user in Internal_GetUsers(connection, "[tfHashedPassword] IS NULL OR [tfHashedPassword] = ''"))
                    Internal_SetHashedPassword(connection, user, user.Password);
                return true;
            });
        }

        /// <summary>
        /// Sets the user's password; with UpdateAllWithSameUserName every user with the same user
        /// name (tfENamn) gets it too.
        /// </summary>
        private void Internal_ChangePassword(String UserId, String Password, Boolean UpdateAllWithSameUserName)
        {
            Internal_WithConnection(connection =>
            {
                List<CUser> users = Internal_GetUsers(connection, "[tfId] = ?", UserId);
                if (users.Count == 0)
                    throw new CSilentException("Kunde inte hitta användaren " + UserId + "!");

                if (UpdateAllWithSameUserName && users[0].UserName != "")
                    users = Internal_GetUsers(connection, "[tfENamn] = ?", users[0].UserName);

                foreach (CUser user in users)
                    Internal_SetHashedPassword(connection, user, Password);
                return true;
            });
        }

        /// <summary>
        /// True when a user with this user name (tfENamn) has this password: its hash when it has
        /// one, else its plain password.
        /// </summary>
        private Boolean Internal_ValidateUser(String UserName, String Password)
        {
            return Internal_WithConnection(connection =>
            {
                foreach (CUser user in Internal_GetUsers(connection, "[tfENamn] = ?", UserName))
                    if (user.HashedPassword != "" ? user.HashedPassword == Internal_HashPassword(user.UserName, Password) : user.Password == Password)
                        return true;
                return false;
            });
        }
    }
}
