namespace ScheduleViewer
{
    /// <summary>
    /// what the user chose to show in the bars of the chart
    /// </summary>
    public static class pub
    {
        public static bool gblShowSubjectInBar;
        public static bool gblShowLocationInBar;
    }
}
