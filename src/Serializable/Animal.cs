using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MouseJ.Serializable {
    /// <summary>
    /// Anything that lives in a cage: a single mouse or a litter. Parents are shared Mouse2
    /// references, kept once in the file through IsReference.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(Mouse2))]
    [KnownType(typeof(PupLitter))]
    [KnownType(typeof(SacrificedMouse2))]
    public abstract class Animal : SerializableObject {
        [DataMember]
        public DateTime dob { get; set; }
        [DataMember]
        public Fur fur { get; set; }
        [DataMember]
        public string cageNum { get; set; }
        [DataMember]
        public string project { get; set; }
        [DataMember]
        public Mouse2 father { get; set; }
        [DataMember]
        public Mouse2 mother { get; set; }
        [DataMember]
        public List<AgeReminder> AgeReminders { get; set; }

        /// <summary>
        /// Whole days since birth; shown as "P" + Age.
        /// </summary>
        public int Age {
            get {
                return (DateTime.Today - dob.Date).Days;
            }
        }

        public Animal() : base() {
            this.dob = DateTime.Today;
            this.cageNum = "";
            this.project = "";
            this.AgeReminders = new List<AgeReminder>();
        }

        public Animal(DateTime dob, Fur fur, string cageNum, string project, Mouse2 father, Mouse2 mother) : this() {
            this.dob = dob;
            this.fur = fur;
            this.cageNum = cageNum;
            this.project = project;
            this.father = father;
            this.mother = mother;
        }

        /// <summary>
        /// The abbreviation that Mouse2.GetFur reads back.
        /// </summary>
        public string GetFurAbbrev() {
            switch (fur) {
                case Fur.Albino:
                    return "alb";
                case Fur.Agouti:
                    return "ag";
                default:
                    return "bk";
            }
        }

        /// <summary>
        /// Copies the fields every animal has; the reminder list is shared, not copied.
        /// </summary>
        public override void Set(SerializableObject obj) {
            base.Set(obj);
            Animal a = obj as Animal;
            if (a == null)
                return;
            this.dob = a.dob;
            this.fur = a.fur;
            this.cageNum = a.cageNum;
            this.project = a.project;
            this.father = a.father;
            this.mother = a.mother;
            this.AgeReminders = a.AgeReminders;
        }
    }
}
