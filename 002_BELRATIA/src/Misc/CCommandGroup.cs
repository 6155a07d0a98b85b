/*
 * Combines several commands into one command, so a group can be handled as a single step. Do runs
 * the members in the order they were added, and Undo reverses them from last to first.
 */
namespace BELRATIA.Misc
{
    using System.Collections;
    using System.Collections.Generic;

    public class CCommandGroup : ICommand, IEnumerable<ICommand>
    {
        public CCommandGroup()
        {
            this.Commands = new List<ICommand>();
        }

        public void AddCommand(ICommand Command)
        {
            this.AddCommand(Command, false);
        }

        /// <summary>
        /// With DoCommand true, the command runs before it is stored; if its Do throws, it is not
        /// added.
        /// </summary>
        public void AddCommand(ICommand Command, bool DoCommand)
        {
            if (DoCommand)
            {
                Command.Do();
            }

            this.Commands.Add(Command);
        }

        public void Do()
        {
            for (int CommandIndex = 0; CommandIndex < this.Commands.Count; ++CommandIndex)
            {
                this.Commands[CommandIndex].Do();
            }
        }

        public void Undo()
        {
            // Example: members A, B, C are undone as C, B, A, so each Undo sees the state its own
            // Do left.
            for (int CommandIndex = this.Commands.Count - 1; CommandIndex >= 0; --CommandIndex)
            {
                this.Commands[CommandIndex].Undo();
            }
        }

        public IEnumerator<ICommand> GetEnumerator()
        {
            return this.Commands.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.Commands.GetEnumerator();
        }

        private List<ICommand> Commands;
    }
}
