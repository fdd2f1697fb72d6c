namespace L2Updater.Updater.Threads
{
    /// <summary>
    /// First counts downloaded bytes, Second unpacked files; EndFirst marks the end of the
    /// downloads.
    /// </summary>
    public enum ProgressHandlerType
    {
        First,
        Second,
        EndFirst
    }
}
