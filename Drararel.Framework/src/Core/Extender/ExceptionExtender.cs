/*
 * Extension helpers that unwrap an AggregateException by one level and build log messages from the
 * unwrapped exception. DoLogError passes the prefixed message, the unwrapped exception and the
 * key, in that order, to a logging delegate the caller supplies.
 */
using System;

namespace Drararel.Framework.Core.Extender
{
    public static class ExceptionExtender
    {
        #region Methods

        public static Exception GetRealException(this Exception e)
        {

            // Only one level is unwrapped: InnerException of an AggregateException is its first
            // inner exception, so any others are dropped.
            if (e is AggregateException)
                return e.InnerException;
            
            return e;
        }

        public static void DoLogError(this Exception e, string messagePrefix, string keyLog, Action<string, Exception, string> doLog)
        {
            doLog(e.GetFullMessage(messagePrefix), e.GetRealException(), keyLog);
        }

        public static string GetFullMessage(this Exception e, string messagePrefix)
        {
            // For prefix "Salvar:" and message "x", this gives "Salvar: Erro: x".
            return $"{messagePrefix} {"Erro: "}{e.GetRealException().Message}";
        }

        public static string GetRealMessage(this Exception e)
        {
            return $"{e.GetRealException().Message}";
        }

        public static string GetInnerMessage(this Exception e)
        {
            return $"{GetInnerException(e)}";
        }

        private static string GetInnerException(Exception e)
        {
            string exceptionInner = e?.Message;
            // Walks the InnerException chain recursively and joins the messages with " - ".
            if (e?.InnerException != null && e != e.InnerException)
            {
                exceptionInner += " - " + GetInnerException(e.InnerException);
            }
            return exceptionInner;
        }

        #endregion
    }
}
