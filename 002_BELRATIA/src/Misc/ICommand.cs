namespace BELRATIA.Misc
{
    /// <summary>
    /// Undoable action for CCommandManager and CCommandGroup.
    /// </summary>
    public interface ICommand
    {
        void Do();

        void Undo();
    }
}
