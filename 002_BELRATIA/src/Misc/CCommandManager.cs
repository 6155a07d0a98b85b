/*
 * Keeps undo and redo histories as linked lists with the newest command at the front. Each Undo or
 * Redo moves one command from one list to the other and then tells the registered observers what
 * happened. Adding a new command clears the redo list. Every change is followed by trimming both
 * lists to their maximum lengths, dropping the oldest entries from the back.
 */
namespace BELRATIA.Misc
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BELRATIA.Observers;

    public class CCommandManager : CObservable<ICommandObserver>
    {
        public CCommandManager()
        {
            this.UndoList = new LinkedList<ICommand>();
            this.RedoList = new LinkedList<ICommand>();
        }

        public CCommandManager(int MaxUndoCount, int MaxRedoCount)
            : this()
        {
            // Negative limits are clamped to 0, which keeps no history at all.
            this._MaxUndoCount = Math.Max(MaxUndoCount, 0);
            this._MaxRedoCount = Math.Max(MaxRedoCount, 0);
        }

        public void AddCommand(ICommand Command)
        {
            this.AddCommand(Command, false);
        }

        public void AddCommand(ICommand Command, bool DoCommand)
        {
            if (DoCommand)
            {
                Command.Do();
            }

            this.UndoList.AddFirst(Command);
            // The redo history is cleared because a new command starts a new line of changes that
            // the old redo entries no longer follow.
            this.RedoList.Clear();
            this.TrimUndoRedoLists();

            this.NotifyObserversOnCommand(ECommandEvent.Do);
        }

        public void Do(ICommand Command)
        {
            this.AddCommand(Command, true);
        }

        public void Undo()
        {
            if (this.UndoList.Count > 0)
            {
                LinkedListNode<ICommand> Node = this.UndoList.First;

                // The command is undone before it moves, so if its Undo throws, both lists stay as
                // they were.
                Node.Value.Undo();

                this.UndoList.RemoveFirst();
                // RemoveFirst detaches the node before it is added to the other list, since a
                // LinkedList refuses a node that still belongs to a list.
                this.RedoList.AddFirst(Node);

                this.TrimUndoRedoLists();
                this.NotifyObserversOnCommand(ECommandEvent.Undo);
            }
        }

        public void Redo()
        {
            if (this.RedoList.Count > 0)
            {
                LinkedListNode<ICommand> Node = this.RedoList.First;

                Node.Value.Do();

                this.RedoList.RemoveFirst();
                this.UndoList.AddFirst(Node);

                this.TrimUndoRedoLists();
                this.NotifyObserversOnCommand(ECommandEvent.Redo);
            }
        }

        private void TrimUndoRedoLists()
        {
            // Example: with MaxUndoCount 2, adding A, B and C leaves C, B; A is dropped as the
            // oldest.
            while (this.UndoList.Count > this._MaxUndoCount)
            {
                this.UndoList.RemoveLast();
            }

            while (this.RedoList.Count > this._MaxRedoCount)
            {
                this.RedoList.RemoveLast();
            }
        }

        private void NotifyObserversOnCommand(ECommandEvent CommandEvent)
        {
            foreach (ICommandObserver Observer in this)
            {
                Observer.OnCommand(CommandEvent);
            }
        }

        public int UndoCount
        {
            get
            {
                return this.UndoList.Count;
            }
        }

        public int RedoCount
        {
            get
            {
                return this.RedoList.Count;
            }
        }

        public int MaxUndoCount
        {
            get
            {
                return this._MaxUndoCount;
            }
            set
            {
                // Lowering a limit trims the matching list at once.
                this._MaxUndoCount = Math.Max(value, 0);
                this.TrimUndoRedoLists();
            }
        }

        public int MaxRedoCount
        {
            get
            {
                return this._MaxRedoCount;
            }
            set
            {
                this._MaxRedoCount = Math.Max(value, 0);
                this.TrimUndoRedoLists();
            }
        }

        private LinkedList<ICommand> UndoList;
        private LinkedList<ICommand> RedoList;
        private int _MaxUndoCount = 32;
        private int _MaxRedoCount = 32;
    }
}
