using System.Windows.Forms;
using Xunit;
using static Tests.ClientAgent;

namespace Tests
{
    [Collection("client")]
    public class ClientStartTests
    {
        readonly ClientFixture client;
        public ClientStartTests(ClientFixture client) { this.client = client; }

        // The start job: the login window lists the server and shows a captcha, refuses an empty password,
        // a wrong captcha and a wrong password with the client's messages, and a right login opens the
        // main window with its default panes filled from the server.
        [Fact]
        public void Start_LoginWindowRefusesBadInput_AndOpensTheMainWindowWithItsPanes()
        {
            Assert.Equal(1, client.ServiceCount);
            Assert.True(client.CaptchaShown);
            Assert.Equal("请输入密码!", client.EmptyPasswordNotice);
            Assert.Contains("验证码", client.WrongCaptchaNotice);
            Assert.Contains("密码", client.WrongPasswordNotice);

            Assert.True(client.Agent.Run(() => Wait(() =>
            {
                foreach (string pane in new[] { "TraderFundForm", "QuoteListForm", "HoldOrderTotalForm", "HoldOrderForm", "LimitOrderForm", "OpenOrderForm", "CloseOrderForm", "WarnForm" })
                    if (OpenForm(pane) == null) return false;
                return true;
            }, 60, "default panes missing")));
            Assert.True(client.Agent.Run(() => Wait(() => Ui("TraderFundForm", f => ((DataGridView)Get(f, "view_main")).Rows.Count) > 0, 30, "funds pane empty")));
            Assert.Equal(4, client.Agent.Run(() => Wait(() => Ui("QuoteListForm", f => ((DataGridView)Get(f, "view_main")).Rows.Count), 30, "quote list empty")));
        }
    }
}
