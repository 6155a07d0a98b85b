/*
 * Tests the operator's Authentication object against the shared fixture database. It covers moving
 * plain passwords in tfLösenord to MD5 hashes in tfHashedPassword, hashing with optional user-name
 * and salt parts, changing passwords for one user or for every user with a name, and validating by
 * user name. Each test builds its own operator. Users added in one test stay in the database for
 * the others.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace GarveVikTests
{
    public class AuthenticationTests : IClassFixture<CMeldabexDatabase>
    {
        private readonly CMeldabexDatabase Database;

        public AuthenticationTests(CMeldabexDatabase Database) { this.Database = Database; }

        private static string Md5(string Text)
        {
            // Lowercase hex of the MD5 of the UTF-8 bytes, with BitConverter's hyphens removed;
            // this is the form the stored hashes are compared against.
            using (var Md5 = MD5.Create()) return BitConverter.ToString(Md5.ComputeHash(Encoding.UTF8.GetBytes(Text))).Replace("-", "").ToLowerInvariant();
        }

        /// <summary>
        /// Authentication: the hash column is added, plain passwords are hashed one user or all at once,
        /// a changed password reaches every user with the same user name, and users validate.
        /// </summary>
        [Fact]
        public void HashesChangesAndValidatesPasswords()
        {
            Database.User("a1", "anna", "hemligt");
            // Two users share a user name, so changes that follow the name can be checked on both.
            Database.User("a2", "anna", "annat");
            Database.User("b1", "bo", "bo123");
            var Operator = Database.Operator();
            bool Valid = false;

            Assert.True(Operator.Authentication.UpdateDatabaseIfNeccessary(), Operator.ErrorMessage);
            // A second call must also succeed once the hash column exists.
            Assert.True(Operator.Authentication.UpdateDatabaseIfNeccessary(), Operator.ErrorMessage);
            // Validation works while passwords are still plain text.
            Assert.True(Operator.Authentication.ValidateUser("bo", "bo123", ref Valid) && Valid, Operator.ErrorMessage);

            // Hashes one user, picked by id.
            Assert.True(Operator.Authentication.UpdateUserPasswordIfNeccessary("a1"), Operator.ErrorMessage);
            Assert.Equal(Md5("hemligt"), Database.Scalar("SELECT tfHashedPassword FROM regAnvandare WHERE tfId = 'a1'"));
            // Hashing clears the plain password, while the next line shows that a2, with the same
            // user name, is left untouched.
            Assert.Null(Database.Scalar("SELECT tfLösenord FROM regAnvandare WHERE tfId = 'a1'"));
            Assert.Equal("annat", Database.Scalar("SELECT tfLösenord FROM regAnvandare WHERE tfId = 'a2'"));

            // Hashes every user that still holds a plain password.
            Assert.True(Operator.Authentication.UpdateUserPasswordsIfNeccessary(), Operator.ErrorMessage);
            Assert.Equal(Md5("bo123"), Database.Scalar("SELECT tfHashedPassword FROM regAnvandare WHERE tfId = 'b1'"));
            Assert.True(Operator.Authentication.ValidateUser("bo", "bo123", ref Valid) && Valid);

            // true carries the new password to every user with a1's user name, so a2 gets the same
            // hash.
            Assert.True(Operator.Authentication.ChangePassword("a1", "nytt", true), Operator.ErrorMessage);
            Assert.Equal(Md5("nytt"), Database.Scalar("SELECT tfHashedPassword FROM regAnvandare WHERE tfId = 'a2'"));
            Assert.True(Operator.Authentication.ValidateUser("anna", "nytt", ref Valid) && Valid);
            // a2's old password no longer validates.
            Assert.True(Operator.Authentication.ValidateUser("anna", "annat", ref Valid) && !Valid);
            // An unknown user name still gives a successful call, with Valid set false.
            Assert.True(Operator.Authentication.ValidateUser("ingen", "nytt", ref Valid) && !Valid);
        }

        /// <summary>The hashed text is "Password|UserName|Salt" without its empty parts.</summary>
        [Theory]
        [InlineData(false, "", "hemligt")]
        [InlineData(true, "", "hemligt|anna")]
        [InlineData(false, "salt", "hemligt|salt")]
        [InlineData(true, "salt", "hemligt|anna|salt")]
        public void HashPasswordSaltsAsSet(bool SaltWithUserName, string Salt, string Hashed)
        {
            var Operator = Database.Operator();
            string Hash = null, Hash2 = null;
            Operator.Authentication.SaltWithUserName = SaltWithUserName;
            Operator.Authentication.Salt = Salt;

            // HashPassword takes its parts from the Salt and SaltWithUserName properties; with
            // true and salt it hashes hemligt|anna|salt.
            Assert.True(Operator.Authentication.HashPassword("anna", "hemligt", ref Hash));
            Assert.Equal(Md5(Hashed), Hash);
            // HashPassword2 takes the user name and salt as arguments and must give the same hash.
            Assert.True(Operator.Authentication.HashPassword2(SaltWithUserName ? "anna" : "", "hemligt", Salt, ref Hash2));
            Assert.Equal(Hash, Hash2);
        }

        [Fact]
        public void HashIsLowerCaseMd5OfUtf8()
        {
            string Hash = null;
            Assert.True(Database.Operator().Authentication.Hash("abc", ref Hash));
            // A fixed expected value checks the algorithm and the lowercase hex without relying on
            // the Md5 helper.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Hash);
            Assert.True(Database.Operator().Authentication.Hash("å", ref Hash));
            // A non-ASCII character checks that the UTF-8 bytes are what gets hashed.
            Assert.Equal(Md5("å"), Hash);
        }

        /// <summary>
        /// A hash salted with the user name validates only while the operator salts alike; one user
        /// changed alone leaves the others with the same name as they were.
        /// </summary>
        [Fact]
        public void ValidationFollowsTheSaltAndChangeReachesOnlyTheUser()
        {
            Database.User("c1", "cia", "ett");
            Database.User("c2", "cia", "två");
            var Operator = Database.Operator();
            Operator.Authentication.SaltWithUserName = true;
            bool Valid = false;

            // false limits the change to c1, hashed with the user name as tre|cia.
            Assert.True(Operator.Authentication.ChangePassword("c1", "tre", false), Operator.ErrorMessage);
            Assert.Equal(Md5("tre|cia"), Database.Scalar("SELECT tfHashedPassword FROM regAnvandare WHERE tfId = 'c1'"));
            Assert.Equal("två", Database.Scalar("SELECT tfLösenord FROM regAnvandare WHERE tfId = 'c2'"));
            Assert.True(Operator.Authentication.ValidateUser("cia", "tre", ref Valid) && Valid);
            // c2 still validates by its plain password.
            Assert.True(Operator.Authentication.ValidateUser("cia", "två", ref Valid) && Valid);

            Operator.Authentication.SaltWithUserName = false;
            // Without the user-name part, the computed hash covers tre alone and no longer
            // matches.
            Assert.True(Operator.Authentication.ValidateUser("cia", "tre", ref Valid) && !Valid);
        }

        [Fact]
        public void ChangingAnUnknownUserFailsWithItsMessage()
        {
            var Operator = Database.Operator();
            Assert.False(Operator.Authentication.ChangePassword("saknas", "x", false));
            // The message names the missing user id.
            Assert.Equal("Kunde inte hitta användaren saknas!", Operator.ErrorMessage);
        }
    }
}
