using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using Xunit;

namespace CaltetixDpm.Tests
{
    /// <summary>
    /// Log-on, accounts, permissions and the update lock through DpmAPIManager as the web console
    /// calls it, against the management-server stand-in.
    /// </summary>
    public class AuthTests : IClassFixture<DpmServerFixture>, IDisposable
    {
        private readonly DpmServerFixture _env;
        private readonly List<string> _sessions = new List<string>();

        public AuthTests(DpmServerFixture env)
        {
            _env = env;
            _env.SetManifest(DpmServerFixture.EnterpriseManifest);
        }

        public void Dispose()
        {
            _sessions.ForEach(DpmAPIManager.CloseAPI);
        }

        private IDpmAPI Api(string session)
        {
            _sessions.Add(session);
            return _env.Api(session);
        }

        private static LogOnStatus LogOn(IDpmAPI api, string user, string password, bool multiLogOn, out ILogOnUserInfo info, string ip = "127.0.0.2")
        {
            IAccountInfo account = new AccountInfo();
            info = new LogOnUserInfo();
            return api.Auth.LogOn(user, password, ip, multiLogOn, ref account, ref info);
        }

        private static int Code(Action action)
        {
            return Assert.Throws<InternalOperationException>(action).Error.ErrorCode;
        }

        [Fact]
        public void BuiltinAdministratorLogsOnAndKeepsAccountsInTheUserDb()
        {
            IDpmAPI api = Api("s-admin");
            ILogOnUserInfo info;
            Assert.Equal(LogOnStatus.AllowLogOn, LogOn(api, "admin", "admin", false, out info));
            Assert.Equal("admin", api.Auth.GetBuiltinUserName());

            api.Auth.AddAccount(new AccountInfo { ID = "3", UserName = "op", Password = "pw", Authority = Authoritykind.PowerUser });
            Assert.Equal(7879, Code(() => api.Auth.AddAccount(new AccountInfo { UserName = "op" })));
            IAccountInfo op = api.Auth.GetAccount("op");
            op.Description = "edited";
            api.Auth.UpdateAccount(op);
            Assert.Contains("edited", File.ReadAllText(_env.UserDb));

            api.Auth.DeleteAccount(new[] { "op" });
            Assert.DoesNotContain("op", api.Auth.GetAllAccounts().Select(a => a.UserName));
            Assert.DoesNotContain("<UserName>op<", File.ReadAllText(_env.UserDb));
            Assert.Equal(7903, Code(() => api.Auth.UpdateAccount(op)));
        }

        [Theory]
        [InlineData("admin", "wrong", false, 0)]
        [InlineData("nobody", "admin", false, 0)]
        // The stand-in reports no licence (trial over): a trial edition refuses even the
        // administrator, any edition refuses the other users.
        [InlineData("admin", "admin", true, 7908)]
        [InlineData("viewer", "viewer", false, 7908)]
        public void LogOnIsRefused(string user, string password, bool trial, int code)
        {
            if (trial)
            {
                _env.SetManifest(DpmServerFixture.TrialManifest);
            }
            IDpmAPI api = Api("s-refused");
            ILogOnUserInfo info;
            if (code == 0)
            {
                Assert.Equal(LogOnStatus.ForbidLogOn, LogOn(api, user, password, false, out info));
            }
            else
            {
                Assert.Equal(code, Code(() => LogOn(api, user, password, false, out info)));
            }
        }

        [Fact]
        public void SecondLogOnOfTheSameUserIsRefusedUnlessMultiLogOnIsAllowed()
        {
            ILogOnUserInfo first;
            Assert.Equal(LogOnStatus.AllowLogOn, LogOn(Api("s-first"), "admin", "admin", false, out first, "10.0.0.1"));

            ILogOnUserInfo other;
            Assert.Equal(LogOnStatus.AlreadyLogOn, LogOn(Api("s-second"), "admin", "admin", false, out other));
            Assert.Equal("s-first", other.Session);
            Assert.Equal("10.0.0.1", other.LogOnIP);

            Assert.Equal(LogOnStatus.AllowLogOn, LogOn(Api("s-second"), "admin", "admin", true, out other));
            Assert.Equal(2, Api("s-first").Auth.GetLogOnUsers().Count(u => u.UserName == "admin"));
        }

        [Fact]
        public void ReadOnlyUserIsRefusedWhatOnlyOthersMayDo()
        {
            IDpmAPI admin = Api("s-owner");
            ILogOnUserInfo info;
            LogOn(admin, "admin", "admin", false, out info);
            IDpmAPI viewer = Api("s-viewer");
            viewer.Auth.LogOnAgain(admin.Auth.GetAccount("viewer"), "127.0.0.3");

            Assert.Equal(7907, Code(() => viewer.Auth.GetAllAccounts()));
            Assert.Equal(7907, Code(() => viewer.Power.PowerOn(new List<ComputerIdentifier> { new ComputerIdentifier("1") })));
            Assert.NotEmpty(viewer.GetOS());
        }

        [Fact]
        public void UpdatePrivilegeIsTakenAndReleasedOnTheServer()
        {
            IDpmAPI api = Api("s-lock");
            ILogOnUserInfo info;
            LogOn(api, "admin", "admin", false, out info);

            Assert.True(api.GetUpdatePrivilege());
            Assert.True(api.GetOccuredSocketError().UpdateMode);
            api.ReleaseUpdatePrivilege();
            Assert.False(api.GetOccuredSocketError().UpdateMode);
            Assert.True(api.GetUpdatePrivilege());
            api.Auth.LogOff("s-lock");
            Assert.False(api.GetOccuredSocketError().UpdateMode);
        }
    }
}
