/*
 * An observer that is told of a command event: Do, Undo or Redo.
 */
namespace BELRATIA.Misc
{
    using BELRATIA.Observers;

    public interface ICommandObserver : IObserver
    {
        void OnCommand(ECommandEvent CommandEvent);
    }
}
