/*
 * Runs log-on, permission and update-lock checks through session APIs that all come from the
 * shared fixture. Each test gets its APIs through Api, which records the session id so that
 * Dispose closes every session afterwards, including sessions a failed test never logged off.
 * LogOn and Code are thin wrappers: the first builds fresh account and log-on objects for each
 * call, and the second turns an expected InternalOperationException into its error code for
 * comparison.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using Xunit;

namespace CaltetixDpm.Tests
{
    /// <summary>
    /// Log-on, permissions and the update lock through DpmAPIManager as the web console calls it,
    /// against the management-server stand-in. The manifest is the shipped trial edition and the
    /// stand-in reports the trial as over, so the trial check refuses every log-on. Forward polling,
    /// which takes the update lock, is run from the same sessions.
    /// </summary>
    public class AuthTests : IClassFixture<DpmServerFixture>, IDisposable
    {
        private readonly DpmServerFixture _env;
        /// <summary>
        /// Session ids in the order they were opened. An id that is opened twice appears twice and
        /// is closed twice.
        /// </summary>
        private readonly List<string> _sessions = new List<string>();

        public AuthTests(DpmServerFixture env)
        {
            _env = env;
        }

        public void Dispose()
        {
            // Runs after every test, so a session stays open even when the test fails before its
            // own LogOff or CloseAPI.
            _sessions.ForEach(DpmAPIManager.CloseAPI);
        }

        private IDpmAPI Api(string session)
        {
            _sessions.Add(session);
            return _env.Api(session);
        }

        /// <summary>
        /// The ref objects are new on each call. Only the returned status is checked, and an
        /// exception from the log-on reaches the caller.
        /// </summary>
        private static LogOnStatus LogOn(IDpmAPI api, string user, string password)
        {
            IAccountInfo account = new AccountInfo();
            ILogOnUserInfo info = new LogOnUserInfo();
            return api.Auth.LogOn(user, password, "127.0.0.2", false, ref account, ref info);
        }

        /// <summary>
        /// Fails the test unless the action throws InternalOperationException, and returns the code
        /// the exception carries.
        /// </summary>
        private static int Code(Action action)
        {
            return Assert.Throws<InternalOperationException>(action).Error.ErrorCode;
        }

        [Theory]
        [InlineData("admin", "wrong", 0)]
        [InlineData("nobody", "admin", 0)]
        [InlineData("admin", "admin", 7908)]
        public void LogOnIsRefused(string user, string password, int code)
        {
            IDpmAPI api = Api("s-refused");
            // A wrong password or an unknown user comes back as ForbidLogOn without an exception.
            // Only admin/admin, the builtin account in the fixture's user DB, gets as far as the
            // throw with 7908.
            if (code == 0)
            {
                Assert.Equal(LogOnStatus.ForbidLogOn, LogOn(api, user, password));
            }
            else
            {
                Assert.Equal(code, Code(() => LogOn(api, user, password)));
            }
        }

        [Fact]
        public void AccountsAreRefusedToASessionWithoutAnAdministrator()
        {
            // This session never logged on, so both account calls are refused with 7907, while
            // GetOS still answers.
            IDpmAPI api = Api("s-nobody");
            Assert.Equal(7907, Code(() => api.Auth.GetAllAccounts()));
            Assert.Equal(7907, Code(() => api.Auth.AddAccount(new AccountInfo { UserName = "op", Password = "pw" })));
            Assert.NotEmpty(api.GetOS());
        }

        [Fact]
        public void UpdatePrivilegeIsTakenAndReleasedOnTheServer()
        {
            IDpmAPI api = Api("s-lock");
            Assert.True(api.GetUpdatePrivilege());
            // UpdateMode as read back through GetOccuredSocketError follows the lock. The lock can
            // be taken again after a release, and LogOff of the same session clears it as well.
            Assert.True(api.GetOccuredSocketError().UpdateMode);
            api.ReleaseUpdatePrivilege();
            Assert.False(api.GetOccuredSocketError().UpdateMode);
            Assert.True(api.GetUpdatePrivilege());
            api.Auth.LogOff("s-lock");
            Assert.False(api.GetOccuredSocketError().UpdateMode);
        }

        [Fact]
        public void ASessionTakenOverElsewhereCloses()
        {
            IDpmAPI api = Api("s-taken");
            // CloseAPI clears the duplicate flag and drops the instance, so the next Api call with
            // the same id returns a different object.
            DpmAPIManager.DuplicateLogOn("s-taken");
            Assert.True(DpmAPIManager.IsDuplicateLogOn("s-taken"));
            DpmAPIManager.CloseAPI("s-taken");
            Assert.False(DpmAPIManager.IsDuplicateLogOn("s-taken"));
            Assert.NotSame(api, Api("s-taken"));
        }

        [Fact]
        public void PollingStartsForASessionAfterAnotherSessionWasRefused()
        {
            IDpmAPI refused = Api("s-poll-refused");
            // A user whose kind carries no permission: the operation is refused with 7907.
            refused.Auth.SetApiContext(new LogOnUserInfo { UserName = "guest", Authority = Authoritykind.Guest });
            Assert.Equal(7907, Code(() => refused.Polling.StartForwardPolling()));
            refused.Auth.LogOff("s-poll-refused");

            IDpmAPI api = Api("s-poll");
            IList<string> started = null;
            // The start runs on its own thread with a 30-second join, so a start that blocks fails
            // the test instead of hanging the run.
            Thread request = new Thread(() => started = api.Polling.StartForwardPolling()) { IsBackground = true };
            request.Start();
            Assert.True(request.Join(TimeSpan.FromSeconds(30)), "the polling start of another request did not return");
            Assert.NotNull(started);
            api.Polling.StopForwardPolling();
        }
    }
}
