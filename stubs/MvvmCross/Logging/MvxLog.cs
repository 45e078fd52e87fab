// Stand-in for MvvmCross.Logging: a log per name; the console provider writes to standard error.
using System;

namespace MvvmCross.Logging
{
    public enum MvxLogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Fatal
    }

    public interface IMvxLog
    {
        bool Log(MvxLogLevel logLevel, Func<string> messageFunc, Exception exception = null, params object[] formatParameters);
    }

    public interface IMvxLogProvider
    {
        IMvxLog GetLogFor<T>();
        IMvxLog GetLogFor(string name);
    }

    public class MvxConsoleLogProvider : IMvxLogProvider
    {
        public IMvxLog GetLogFor<T>() => GetLogFor(typeof(T).Name);

        public IMvxLog GetLogFor(string name) => new ConsoleLog(name);

        private class ConsoleLog : IMvxLog
        {
            private readonly string name;

            public ConsoleLog(string name)
            {
                this.name = name;
            }

            public bool Log(MvxLogLevel logLevel, Func<string> messageFunc, Exception exception = null, params object[] formatParameters)
            {
                // A null messageFunc is the question of whether a level is enabled, following the
                // LibLog design MvvmCross logging is built on. This stub answers true for every
                // level, so nothing is ever filtered out.
                if (messageFunc != null)
                {
                    var message = messageFunc();
                    Console.Error.WriteLine($"{logLevel} {name}: {(formatParameters.Length == 0 ? message : string.Format(message, formatParameters))} {exception}");
                }
                return true;
            }
        }
    }
}
