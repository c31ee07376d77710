// Stand-in for Serilog.Sinks.WinForms: the GridLog control. Every GridLog shows the events that
// the sink configured by WriteToGridView() receives, one row each (time, level, message).
using System;
using System.Windows.Forms;
using Serilog.Events;

namespace Serilog.Sinks.WinForms
{
    public class GridLog : UserControl
    {
        private readonly DataGridView dataGridView;

        public GridLog()
        {
            dataGridView = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dataGridView.Columns.Add("Time", "Time");
            dataGridView.Columns.Add("Level", "Level");
            dataGridView.Columns.Add("Message", "Message");
            dataGridView.Columns[0].FillWeight = 20;
            dataGridView.Columns[1].FillWeight = 10;
            dataGridView.Columns[2].FillWeight = 70;
            Controls.Add(dataGridView);

            GridLogSink.LogReceived += OnLogReceived;
            Disposed += (s, e) => GridLogSink.LogReceived -= OnLogReceived;
        }

        public void ChangeToWaitCursor()
        {
            UseWaitCursor = true;
        }

        public void ChangeToDefaultCursor()
        {
            UseWaitCursor = false;
        }

        private void OnLogReceived(LogEvent logEvent)
        {
            string message = logEvent.RenderMessage();
            if (logEvent.Exception != null)
            {
                message += " " + logEvent.Exception.Message;
            }

            // Events come from any thread; rows are added on the control's own thread.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => AddRow(logEvent, message)));
            }
            else
            {
                AddRow(logEvent, message);
            }
        }

        private void AddRow(LogEvent logEvent, string message)
        {
            int row = dataGridView.Rows.Add(logEvent.Timestamp.ToString("HH:mm:ss"), logEvent.Level.ToString(), message);
            dataGridView.FirstDisplayedScrollingRowIndex = row;
        }
    }
}
