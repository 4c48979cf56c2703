using MouseJ.Serializable;

namespace MouseJ.UserActionLogs {
    /// <summary>
    /// One side of a logged change: the object and, where it matters, its place in its list
    /// (-1 when not given).
    /// </summary>
    public class Memento {
        public SerializableObject Obj { get; private set; }
        public int Index { get; private set; }

        public Memento(SerializableObject obj) : this(obj, -1) { }

        public Memento(SerializableObject obj, int index) {
            this.Obj = obj;
            this.Index = index;
        }
    }
}
