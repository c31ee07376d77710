// Stand-in for Serilog.Sinks.WinForms: the sink behind WriteToGridView(). It hands each event to
// the GridLog controls that are open.
using System;
using Serilog.Core;
using Serilog.Events;
using Serilog.Sinks.WinForms;

namespace Serilog.Sinks.WinForms
{
    public class GridLogSink : ILogEventSink
    {
        internal static event Action<LogEvent> LogReceived;

        public void Emit(LogEvent logEvent)
        {
            LogReceived?.Invoke(logEvent);
        }
    }
}

namespace Serilog
{
    public static class GridLogConfigurationExtensions
    {
        /// <summary>
        /// Shows the events in every GridLog control.
        /// </summary>
        public static LoggerConfiguration WriteToGridView(this LoggerConfiguration configuration)
        {
            return configuration.WriteTo.Sink(new GridLogSink());
        }
    }
}
