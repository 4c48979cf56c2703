using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MouseJ.Serializable {
    /// <summary>
    /// A mouseline: a named group of cages.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class Project : SerializableObject {
        [DataMember]
        public List<Cage> cages { get; private set; }

        public Project(string id) : base() {
            this.id = id;
            this.cages = new List<Cage>();
        }

        /// <summary>
        /// Renames the mouseline together with its cages and their animals.
        /// </summary>
        public void SetID(string id) {
            this.id = id;
            foreach (Cage c in cages) {
                c.project = id;
                foreach (Animal a in c.Mice)
                    a.project = id;
            }
        }

        public void AddCage(Cage cage) {
            cage.project = id;
            cages.Add(cage);
        }

        public override void Set(SerializableObject obj) {
            base.Set(obj);
            Project p = obj as Project;
            if (p != null)
                SetID(p.id);
        }

        /// <summary>
        /// The copy holds the same cages in a list of its own.
        /// </summary>
        public override object Clone() {
            Project ret = new Project(id);
            ret.Set(this);
            ret.cages.AddRange(cages);
            return ret;
        }
    }
}
