namespace BELRATIA.Misc
{
    /// <summary>
    /// What CCommandManager just did.
    /// </summary>
    public enum ECommandEvent
    {
        Do,
        Undo,
        Redo
    }
}
