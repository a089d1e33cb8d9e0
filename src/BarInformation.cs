using System;
using System.Drawing;

namespace ScheduleViewer
{
    /// <summary>
    /// one bar of the chart: who, when, in which colours, on which row and with which text
    /// </summary>
    public class BarInformation
    {
        public BarInformation(string rowText, DateTime fromTime, DateTime toTime, Color color, Color hoverColor, int index, string subject)
        {
            RowText = rowText;
            FromTime = fromTime;
            ToTime = toTime;
            Color = color;
            HoverColor = hoverColor;
            Index = index;
            this.subject = subject;
        }

        public string RowText { get; }
        public DateTime FromTime { get; }
        public DateTime ToTime { get; }
        public Color Color { get; }
        public Color HoverColor { get; }
        public int Index { get; }
        public string subject { get; }
    }
}
