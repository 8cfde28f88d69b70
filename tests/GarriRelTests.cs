/*
 * Exercises GarriRel library parts on their own, outside the client's domain: the message hub's
 * routing of addressed and subscribed messages between clients registered on one server, the
 * MD5-derived login key with its AES token round trip, the day-file log, and the drop-down list's
 * height. Each test builds its own objects, so no state passes between tests. The hub and log
 * tests wait with bounded timeouts because delivery and writing may finish after the triggering
 * call returns.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using GarriRel.library;
using GarriRel.message;
using GarriRel.tool;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class MessageHubTests
    {
        /// <summary>
        /// Registers a client on the given hub under an identity; Notify addresses clients by this
        /// identity, and the reply test relies on the hub putting it into Author.
        /// </summary>
        static HSMessageClient Client(HSMessageServer server, string identity)
        {
            HSMessageClient c = new HSMessageClient();
            c.Identity = identity;
            c.ServiceSite = server;
            return c;
        }

        // A form asks the business centre (another client of the same hub) and gets its answer back.
        [Fact]
        public void Notify_ReachesTheTarget_AndTheReplyComesBackToTheSender()
        {
            HSMessageServer server = new HSMessageServer();
            HSMessageClient form = Client(server, "form"), center = Client(server, "center"), other = Client(server, "other");
            // The centre answers whoever wrote the message, so the form hears back only if Author
            // carries the sender's identity and Notify can route to it.
            center.MessageReceived += (s, e) =>
            {
                MessageDocument reply = new MessageDocument("reply");
                reply.Text = "answer to " + e.Message.Text;
                center.Notify(e.Message.Author, reply);
            };
            int otherGot = 0;
            // Counts deliveries to a bystander with Interlocked, since the handler may run on a
            // thread other than the test's.
            other.MessageReceived += (s, e) => Interlocked.Increment(ref otherGot);
            string answer = null;
            ManualResetEvent done = new ManualResetEvent(false);
            form.MessageReceived += (s, e) => { answer = e.Message.Text; done.Set(); };

            MessageDocument ask = new MessageDocument("ask");
            ask.Text = "10001";
            form.Notify("center", ask);

            // Bounded to 30 s, so a lost message fails the test instead of hanging it.
            Assert.True(done.WaitOne(30000));
            Assert.Equal("answer to 10001", answer);
            // An addressed Notify must not be fanned out to other clients.
            Assert.Equal(0, otherGot);
        }

        [Fact]
        public void Broadcast_ReachesEverySubscribedClient_Only()
        {
            HSMessageServer server = new HSMessageServer();
            HSMessageClient sender = Client(server, "sender");
            HSMessageClient a = Client(server, "a"), b = Client(server, "b"), c = Client(server, "c");
            // a and b share the broadcast topic and c only holds another one, so exactly two
            // deliveries are expected: the countdown starts at 2.
            a.Subscibe("3201|7");
            b.Subscibe("3201|7", "3202|7");
            c.Subscibe("3202|7");
            CountdownEvent got = new CountdownEvent(2);
            int cGot = 0;
            a.MessageReceived += (s, e) => got.Signal();
            b.MessageReceived += (s, e) => got.Signal();
            c.MessageReceived += (s, e) => Interlocked.Increment(ref cGot);

            sender.Broadcast(new MessageDocument("3201|7"));

            Assert.True(got.Wait(30000));
            // The countdown only proves that a and b were reached; this pause gives a stray copy
            // time to reach c before its zero count is checked.
            Thread.Sleep(200);
            Assert.Equal(0, cGot);
            // Disconnecting must also drop the client from the server's terminal table.
            c.Disconnect();
            Assert.False(server.ContainsTerminal("c"));
        }
    }

    public class CryptoAndLogTests
    {
        // The login token: AES of "account|time" under the MD5 key of "account_password" (3 rounds);
        // the remembered password is the 2-round MD5, and one more round must give the same key.
        [Fact]
        public void LoginToken_RoundTripsUnderTheLoginKey_FromTypedAndRememberedPassword()
        {
            string plain = "80001|20261213150000";
            // Both derivations must meet: 3 rounds over the typed text equal 1 further round over
            // the 2-round MD5 string that is kept as the remembered password.
            byte[] typedKey = HSMD5.Instance().GetBytesMD5("80001_123456", 3);
            byte[] rememberedKey = HSMD5.Instance().GetBytesMD5(HSMD5.Instance().GetMD5("80001_123456", 2), 1);
            Assert.Equal(typedKey, rememberedKey);
            Assert.Equal(16, typedKey.Length);

            string token = HSAESCrypto.Instance().EncryptAsString(plain, typedKey);
            Assert.NotEqual(plain, token);
            Assert.Equal(plain, HSAESCrypto.Instance().DecryptAsString(token, rememberedKey));
            string wrong;
            // A wrong key may throw or yield other text; both count as a refusal, so an exception
            // becomes null before the comparison.
            try { wrong = HSAESCrypto.Instance().DecryptAsString(token, HSMD5.Instance().GetBytesMD5("80001_wrong", 3)); }
            catch (Exception) { wrong = null; }
            Assert.NotEqual(plain, wrong);
        }

        [Fact]
        public void HSLog_WritesIntoTheDayFileUnderLog()
        {
            DateTime now = DateTime.Now;
            // Expected path: log/year/month/day.txt under the base folder, with month and day
            // zero-padded to two digits.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log", now.Year.ToString(), now.Month.ToString("d2"), now.Day.ToString("d2") + ".txt");
            // The Guid makes the text unique, so lines left in the same day file by earlier runs
            // can't satisfy the asserts.
            string text = "hslog test " + Guid.NewGuid();
            HSLog log = new HSLog();
            log.Write(text);
            log.Write(new InvalidOperationException("boom " + text));
            string content = "";
            // Polls up to 100 × 50 ms = 5 s until the exception line shows up. FileShare.ReadWrite
            // lets the read succeed while the logger still holds the file open.
            for (int i = 0; i < 100 && !content.Contains("[Err:][boom " + text); i++)
            {
                Thread.Sleep(50);
                if (File.Exists(file))
                    using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        content = new StreamReader(fs).ReadToEnd();
            }
            // Disposed only after reading, so the polling sees what was written while the log was
            // live.
            log.Dispose();
            Assert.Contains("[Other:][" + text + "]", content);
            Assert.Contains("[Err:][boom " + text, content);
        }
    }

    public class ControlTests
    {
        // The drop-down list (the login window's server list) opens tall enough for every entry, also after a shorter one.
        [Fact]
        public void HSCommbox_DropDownShowsEveryEntry()
        {
            using (Form form = new Form())
            {
                HSCommbox box = new HSCommbox();
                form.Controls.Add(box);
                form.Show();
                // The private grid inside the drop-down, reached through the reflection helper;
                // its height is what gets checked.
                DataGridView grid = (DataGridView)ClientAgent.Get(box, "m_oDataGridView");
                // Filled first with 2 rows, then with 8, so the second opening must grow beyond
                // the height the first one left.
                foreach (int n in new[] { 2, 8 })
                {
                    DataTable t = new DataTable();
                    t.Columns.Add("key");
                    t.Columns.Add("value");
                    for (int i = 1; i <= n; i++) t.Rows.Add(i.ToString(), "server " + i);
                    box.DataSourceTable = t;
                    // Opens the drop-down as a click would, then closes it so that the next round
                    // opens afresh.
                    ClientAgent.Call(box, "b_drapdown_Click", box, EventArgs.Empty);
                    ((ToolStripDropDown)ClientAgent.Get(box, "m_pToolStripDropDown")).Close();
                    Assert.Equal(grid.Rows.Cast<DataGridViewRow>().Sum(r => r.Height), grid.Height);
                }
            }
        }
    }
}
