namespace T2VCore
{
    /// <summary>
    /// Interrupt state of the engine's playback, as T2V_GetStatusInterruptPlay reports it.
    /// </summary>
    public enum T2V_STATUS_INTERRUPT
    {
        T2V_STATUS_INTERRUPT_NONE
    }
}
