/*
 * Compares two strings by OR-ing every character difference into one accumulator instead of
 * stopping at the first mismatch; two nulls count as equal, a single null as unequal.
 */
using System;
using System.Web.SessionState;
using log4net;
using Caltetix.Dpm;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using WebConsole.Dpm.WebPage;

namespace WebConsole.Dpm.WebPage
{
    // Partial part: holds only what the built copy (WebPage/CheckGuardParameterAction.aspx.cs) lacks; the members both had
    // stand there once.
    public partial class Common_GuardParameterAction_CheckGuardParameterAction : SSCPage, IRequiresSessionState
    {
        private static bool PasswordEquals(string expected, string actual)
        {
            if (expected == null || actual == null)
                return expected == actual;
            // Unequal lengths leave diff nonzero from the start, e.g. 2 ^ 4 = 6 for "ab" against
            // "abab", so the cycled index below only keeps reads in range.
            int diff = expected.Length ^ actual.Length;
            for (int i = 0; i < actual.Length; i++)
            {
                char c = expected.Length > 0 ? expected[i % expected.Length] : '\0';
                diff |= actual[i] ^ c;
            }
            return diff == 0;
        }
    }
}
