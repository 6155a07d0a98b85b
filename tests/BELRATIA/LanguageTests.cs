/*
 * Tests language files loaded as XML and the CProbe, which registers a form's controls whose text
 * starts with "$" with a CLanguageManager, so each ChangeLanguage call retranslates them. The
 * tests also cover which XML roots the loaders accept.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BELRATIA.Language;
using Xunit;

namespace BelratiaTests
{
    public class LanguageTests
    {
        /// <summary>
        /// The "en" language lists "hello" twice; the test expects the later value "Hi" to be used.
        /// </summary>
        const string Xml =
            "<languages>" +
            "<language name=\"sv\"><text key=\"hello\" value=\"Hej\"/><text key=\"save\" value=\"Spara\"/></language>" +
            "<language name=\"en\"><text key=\"hello\" value=\"Hello\"/><text key=\"hello\" value=\"Hi\"/></language>" +
            "</languages>";

        static Stream ToStream(string Text)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(Text));
        }

        [Fact]
        public void ProbeTranslatesControlsWhenTheManagerSwitches()
        {
            var Languages = new CLanguageCollection(ToStream(Xml));
            var Manager = new CLanguageManager();
            var Probe = new CProbe(Manager);

            using (var Form = new Form())
            {
                var Panel = new Panel();
                // The key comes after "$" with a space, and clearing the language later is
                // expected to give back "$hello" without the space.
                var Label = new Label { Text = "$ hello" };
                var Button = new Button { Text = "$save" };
                // A bare "$" has no key and is expected to stay unchanged.
                var Plain = new Label { Text = "$" };
                Panel.Controls.Add(Label);
                Form.Controls.Add(Panel);
                Form.Controls.Add(Button);
                Form.Controls.Add(Plain);
                Probe.ProbeControl(Form);

                Manager.ChangeLanguage(Languages["sv"]);
                Assert.Equal("Hej", Label.Text);
                Assert.Equal("Spara", Button.Text);

                Manager.ChangeLanguage(Languages["en"]);
                Assert.Equal("Hi", Label.Text);
                // "en" has no "save" key, so the button falls back to its key text.
                Assert.Equal("$save", Button.Text);

                Manager.ChangeLanguage(null);
                Assert.Equal("$hello", Label.Text);
                Assert.Equal("$", Plain.Text);
                Assert.Null(Languages["de"]);
            }
        }

        [Fact]
        public void SingleLanguageFileLoadsIntoACollection()
        {
            // A file whose root is a single language element is still accepted by the collection.
            var Languages = new CLanguageCollection(ToStream("<language name=\"sv\"><text key=\"k\" value=\"v\"/></language>"));
            Assert.Equal("v", Languages["sv"]["k"]);
        }

        [Fact]
        public void LanguageRejectsAFileWithoutALanguageRoot()
        {
            var Error = Assert.Throws<Exception>(() => new CLanguage(ToStream("<languages><language name=\"x\"/></languages>")));
            Assert.Contains("language", Error.Message);
        }

        [Fact]
        public void CollectionRejectsAnUnknownRoot()
        {
            Assert.Throws<Exception>(() => new CLanguageCollection(ToStream("<texts/>")));
        }
    }
}
