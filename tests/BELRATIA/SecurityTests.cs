/*
 * Round-trips a certificate subclass through Save and Load. Fields marked with CField are stored
 * encrypted, under the attribute's name when one is given, and can be read back only with the same
 * key. Fields without the attribute are left out, and a marked field of an unsupported type makes
 * Save throw.
 */
using System;
using BELRATIA.Security;
using Xunit;

namespace BelratiaTests
{
    public class SecurityTests
    {
        class CLicence : CCertificate
        {
            public CLicence(CCertificateKey Key) : base(Key) { }
            /// <summary>
            /// Stored under the name Owner rather than under the field's own name.
            /// </summary>
            [CField("Owner")] public string Customer = "";
            [CField] public int Seats;
            [CField] public bool Trial;
            [CField] public double Factor;
            [CField] public DateTime Expires;
            [CField] public TimeSpan Grace;
            /// <summary>
            /// Has no CField attribute, so Save skips it and a loaded instance keeps the default 0.
            /// </summary>
            public int NotSaved;
        }

        class CBadField : CCertificate
        {
            public CBadField(CCertificateKey Key) : base(Key) { }
            /// <summary>
            /// decimal is not among the types Save handles, and the second test relies on that.
            /// </summary>
            [CField] public decimal Price = 1m;
        }

        [Fact]
        public void FieldsSurviveAnEncryptedRoundTripWithTheKeyFromItsXml()
        {
            var Key = new CCertificateKey();
            var Saved = new CLicence(Key)
            {
                Customer = "Föreningen Öst, en lång text som spänner flera block",
                Seats = 42, Trial = true, Factor = 0.25,
                Expires = new DateTime(2030, 12, 31, 23, 59, 58), Grace = TimeSpan.FromHours(36), NotSaved = 5
            };
            byte[] Data = null;
            Saved.Save(ref Data);
            // Both sides are hyphenated hex, so the check looks for the bytes of the stored name
            // inside the data; finding none shows the name is not there in readable form.
            Assert.DoesNotContain(BitConverter.ToString(System.Text.Encoding.UTF8.GetBytes("Owner")), BitConverter.ToString(Data));

            // A second key object, rebuilt from the first key's XML, must decrypt what the first
            // one wrote.
            var Loaded = new CLicence(new CCertificateKey(Key.Xml));
            Loaded.Load(Data);
            Assert.Equal(Saved.Customer, Loaded.Customer);
            Assert.Equal(42, Loaded.Seats);
            Assert.True(Loaded.Trial);
            Assert.Equal(0.25, Loaded.Factor);
            Assert.Equal(Saved.Expires, Loaded.Expires);
            Assert.Equal(Saved.Grace, Loaded.Grace);
            Assert.Equal(0, Loaded.NotSaved);
        }

        [Fact]
        public void AnotherKeyOrAnUnsupportedFieldTypeFails()
        {
            byte[] Data = null;
            new CLicence(new CCertificateKey()) { Seats = 1 }.Save(ref Data);

            // A newly created key is not the one that saved, so Load must fail; any exception type
            // counts.
            Assert.ThrowsAny<Exception>(() => new CLicence(new CCertificateKey()).Load(Data));
            // Assert.Throws<Exception> matches only that exact type, not a subclass.
            var Error = Assert.Throws<Exception>(() => new CBadField(new CCertificateKey()).Save(ref Data));
            Assert.Contains("Unsupported field type", Error.Message);
        }
    }
}
