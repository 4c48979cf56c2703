using System.Collections.Generic;
using System.Linq;
using MouseJ.Serializable;

namespace MouseJ.UserActionLogs {
    /// <summary>
    /// One user action: a list of (state before, state after) pairs. A null before means the
    /// object was added at the after index; a null after means it was removed from the before
    /// index; otherwise the after object is the live one and the before object holds its old state.
    /// </summary>
    public class UserAction {
        public TupleList<Memento, Memento> LogTupleList { get; private set; }

        // The live state of each changed object, taken when the action is undone, for redo.
        private SerializableObject[] redoStates;

        public UserAction(TupleList<Memento, Memento> logTupleList) {
            this.LogTupleList = logTupleList;
            this.redoStates = new SerializableObject[logTupleList.Count];
        }

        public void Undo(Data data) {
            for (int i = LogTupleList.Count - 1; i >= 0; i--) {
                Memento before = LogTupleList[i].Item1;
                Memento after = LogTupleList[i].Item2;
                if (before == null)
                    Remove(data, after.Obj);
                else if (after == null)
                    Insert(data, before.Obj, before.Index);
                else {
                    redoStates[i] = (SerializableObject)after.Obj.Clone();
                    Apply(data, after.Obj, before.Obj, before.Index);
                }
            }
        }

        public void Redo(Data data) {
            for (int i = 0; i < LogTupleList.Count; i++) {
                Memento before = LogTupleList[i].Item1;
                Memento after = LogTupleList[i].Item2;
                if (before == null)
                    Insert(data, after.Obj, after.Index);
                else if (after == null)
                    Remove(data, before.Obj);
                else
                    Apply(data, after.Obj, redoStates[i], after.Index);
            }
        }

        /// <summary>
        /// Gives the live object the saved state. A cage that changes mouseline, or a mouse that
        /// changes cage, moves to the list it had then, at the given index.
        /// </summary>
        private static void Apply(Data data, SerializableObject live, SerializableObject state, int index) {
            bool moves = (live is Cage && ((Cage)live).project != ((Cage)state).project)
                || (live is Animal && !(live is SacrificedMouse2) && ((Animal)live).cageNum != ((Animal)state).cageNum);
            if (moves)
                Remove(data, live);
            live.Set(state);
            // The saved state holds copies of the parents; they are joined to the live mice again.
            Animal animal = live as Animal;
            if (animal != null) {
                animal.father = LiveMouse(data, animal.father);
                animal.mother = LiveMouse(data, animal.mother);
            }
            if (moves)
                Insert(data, live, index);
        }

        private static Mouse2 LiveMouse(Data data, Mouse2 copy) {
            if (copy == null)
                return null;
            return data.projects.SelectMany(p => p.cages).SelectMany(c => c.Mice).OfType<Mouse2>()
                .Concat(data.SacrificedMice2).FirstOrDefault(m => m.Equals(copy)) ?? copy;
        }

        /// <summary>
        /// Mice with the same details are equal, so the object itself is looked for.
        /// </summary>
        private static int IndexOf(System.Collections.IList list, object obj) {
            for (int i = 0; i < list.Count; i++)
                if (ReferenceEquals(list[i], obj))
                    return i;
            return -1;
        }

        private static Cage FindCage(Data data, string id) {
            return data.projects.SelectMany(p => p.cages).FirstOrDefault(c => c.id == id);
        }

        /// <summary>
        /// The list an object belongs in: the mouselines, its mouseline's cages, the sacrificed
        /// mice, or the cage its cageNum names. A missing mouseline is made when create is set.
        /// </summary>
        private static System.Collections.IList ListOf(Data data, SerializableObject obj, bool create) {
            if (obj is Project)
                return data.projects;
            if (obj is Cage cage) {
                Project p = data.GetProject(cage.project);
                if (p == null && !create)
                    return null;
                if (p == null) {
                    p = new Project(cage.project);
                    data.projects.Add(p);
                }
                return p.cages;
            }
            if (obj is SacrificedMouse2)
                return data.SacrificedMice2;
            return FindCage(data, ((Animal)obj).cageNum)?.Mice;
        }

        private static void Remove(Data data, SerializableObject obj) {
            System.Collections.IList list = ListOf(data, obj, false);
            if (list != null && IndexOf(list, obj) >= 0)
                list.RemoveAt(IndexOf(list, obj));
        }

        private static void Insert(Data data, SerializableObject obj, int index) {
            System.Collections.IList list = ListOf(data, obj, true);
            if (list == null || IndexOf(list, obj) >= 0)
                return;
            if (index >= 0 && index <= list.Count)
                list.Insert(index, obj);
            else
                list.Add(obj);
        }
    }
}
