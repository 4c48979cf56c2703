using System;
using System.Collections.Generic;
using MouseJ.Serializable;

namespace MouseJ.UserActionLogs {
    /// <summary>
    /// The undo and redo history of the open colony.
    /// </summary>
    public class ActionLog {
        private Stack<UserAction> undoStack = new Stack<UserAction>();
        private Stack<UserAction> redoStack = new Stack<UserAction>();

        /// <summary>
        /// Raised after an action is added, undone or redone.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// A new action ends what could be redone.
        /// </summary>
        public void AddAction(TupleList<Memento, Memento> logTupleList) {
            undoStack.Push(new UserAction(logTupleList));
            redoStack.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public UserAction GetLastUserAction() {
            return undoStack.Count > 0 ? undoStack.Peek() : null;
        }

        /// <returns>False when there is nothing to undo.</returns>
        public bool Undo(Data data) {
            if (undoStack.Count == 0)
                return false;
            UserAction action = undoStack.Pop();
            action.Undo(data);
            redoStack.Push(action);
            Changed?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <returns>False when there is nothing to redo.</returns>
        public bool Redo(Data data) {
            if (redoStack.Count == 0)
                return false;
            UserAction action = redoStack.Pop();
            action.Redo(data);
            undoStack.Push(action);
            Changed?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }
}
