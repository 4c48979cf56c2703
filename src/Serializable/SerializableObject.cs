/*
 * Abstract base of the serialisable records: an ID, a creation date and notes. It supplies the
 * shared part of Set and requires each subclass to implement Clone.
 */
using System;
using System.Runtime.Serialization;

namespace MouseJ.Serializable {
    [Serializable]
    [DataContract(IsReference = true)]
    public abstract class SerializableObject : ICloneable {
        [DataMember]
        public string id { get; set; }
        [DataMember]
        public DateTime DateCreated { get; set; }
        [DataMember]
        public string notes { get; set; }

        public SerializableObject() {
            notes = "";
            // Records created in code are stamped with today's date, without a time. Deserialised
            // ones keep their stored value because constructors are not run.
            DateCreated = DateTime.Today;
        }

        public virtual void Set(SerializableObject obj) {
            // The ID is not copied here, so each subclass's Set must copy it when needed. Mouse2
            // does so.
            this.DateCreated = obj.DateCreated;
            this.notes = obj.notes;
        }

        public abstract object Clone();
    }
}
