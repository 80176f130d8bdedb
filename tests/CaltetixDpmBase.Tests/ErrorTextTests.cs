/*
 * Checks that the InternalOperationException factories take their message text from ErrorMessage
 * by code and keep any wrapped cause as InnerException. It also checks that ErrorMessage returns
 * null for a code it does not know, so an OperationException keeps the text it was built with.
 */
using System;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using Xunit;

namespace CaltetixDpmBase.Tests
{
    public class ErrorTextTests
    {
        [Fact]
        public void InternalErrorTakesItsTextFromErrorMessages()
        {
            var e = InternalOperationException.ArgumentError;
            Assert.Equal(DpmWebErrorCode.ERR_INVALIDPARAMETER, e.Error.ErrorCode);
            Assert.Equal(ErrorMessage.GetErrorMessage(7896), e.Message);
            Assert.False(string.IsNullOrEmpty(e.Message));
        }

        [Fact]
        public void WrappedErrorKeepsCodeAndCause()
        {
            var cause = new FormatException("bad");
            var e = InternalOperationException.NewCommonException(cause);
            Assert.Equal(DpmWebErrorCode.ERR_COMMON, e.Error.ErrorCode);
            Assert.Same(cause, e.InnerException);
            Assert.Equal(ErrorMessage.GetErrorMessage(7890), e.Message);
        }

        [Fact]
        public void FolderErrorTextHasThePlaceholderForThePath()
        {
            Assert.Contains("{0}", ErrorMessage.GetErrorMessage(7861));
        }

        [Fact]
        public void UnknownCodeFallsBackToTheExceptionText()
        {
            // A null here is what lets the exception fall back to its own constructor text.
            Assert.Null(ErrorMessage.GetErrorMessage(12345));
            Assert.Equal("plain", new OperationException("plain").Message);
        }
    }
}
