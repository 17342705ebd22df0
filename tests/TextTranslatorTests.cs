/*
 * Tests the translator panel against a local stub. One TranslateServiceFixture is shared by all
 * tests in the class; it starts the stub on a free loopback port, waits for it and publishes its
 * address in TEXT_TRANSLATOR_URL. Each test then shows a new form with a freshly initialized
 * plugin. Translate drives the panel the way a user would: the query fills the source text, the
 * combo boxes take language names, and the button is clicked.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using PluginInterface;
using Xunit;

namespace PluginTests
{
    /// <summary>
    /// Starts stubs/translate_service.py on a free loopback port and points TEXT_TRANSLATOR_URL at it.
    /// </summary>
    public class TranslateServiceFixture : IDisposable
    {
        private readonly Process service;

        public TranslateServiceFixture()
        {
            // Port 0 lets the system pick a free port. The listener is stopped again so the stub
            // can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "translate_service.py");
            service = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + port) { UseShellExecute = false });
            // Tries up to 100 times, 100 ms apart, so the stub gets about ten seconds to start
            // listening. The loop ends either way; a stub that never starts surfaces later as
            // failed translations.
            for (int tries = 0; tries < 100; tries++)
            {
                try
                {
                    // The connection is only a probe: it is closed at once, and break ends the
                    // wait on the first success.
                    using (new TcpClient("127.0.0.1", port))
                        break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // Set for the whole process. xUnit builds the fixture before any test class instance,
            // so every plugin is created after this runs.
            Environment.SetEnvironmentVariable("TEXT_TRANSLATOR_URL", "http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            // Kill is needed because the stub keeps serving until it is stopped.
            service.Kill();
            service.Dispose();
        }
    }

    public class TextTranslatorTests : IClassFixture<TranslateServiceFixture>, IDisposable
    {
        private readonly PluginQuery query = new PluginQuery();
        private readonly IPlugin plugin = new TextTranslator.Plugin();
        private readonly Form form = new Form();

        /// <summary>
        /// Taking the fixture as a parameter makes xUnit start the stub before this constructor
        /// runs.
        /// </summary>
        public TextTranslatorTests(TranslateServiceFixture service)
        {
            plugin.Initialize(query);
            form.Controls.Add(plugin.PluginUI);
            // Showing the form makes the button selectable, and Button.PerformClick raises Click
            // only when the button can be selected.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            plugin.Dispose();
        }

        private string Translate(string text, string from, string to)
        {
            // Search puts the text into translateSource, as PluginQueryTests checks.
            query.Search(text);
            ((ComboBox)plugin.PluginUI.Controls.Find("fromLang", true)[0]).Text = from;
            ((ComboBox)plugin.PluginUI.Controls.Find("toLang", true)[0]).Text = to;
            ((Button)plugin.PluginUI.Controls.Find("translateButton", true)[0]).PerformClick();
            // The result is read right after the click returns.
            return plugin.PluginUI.Controls.Find("translationResult", true)[0].Text;
        }

        [Fact]
        public void EnglishTextComesBackInSpanish()
        {
            // The expected Spanish is the stub's fixed answer for each sentence.
            Assert.Equal("Hola, cómo eres?", Translate("Hello, how are you?", "English", "Spanish"));
            // The service answers each sentence as its own segment.
            Assert.Equal("Hola, cómo eres? La tienda está cerrada.", Translate("Hello, how are you? The shop is closed.", "English", "Spanish"));
        }

        [Fact]
        public void UnknownFromLanguageIsReported()
        {
            // "Klingon" is not a name the From list knows, so the panel reports it without a
            // translation.
            Assert.Equal("Invalid [From] Language", Translate("Hello", "Klingon", "Spanish"));
        }

        [Fact]
        public void PairTheServiceLacksShowsATranslationError()
        {
            // StartsWith, because only the prefix of the error text is fixed here.
            Assert.StartsWith("Translation Error", Translate("Hello", "English", "Afrikaans"));
        }
    }
}
