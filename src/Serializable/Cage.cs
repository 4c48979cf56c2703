using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace MouseJ.Serializable {
    /// <summary>
    /// A cage of one mouseline. Its id is unique across the colony and every animal in it carries
    /// that id as cageNum.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class Cage : SerializableObject {
        [DataMember]
        public string project { get; set; }
        [DataMember]
        public List<Animal> Mice { get; set; }

        /// <summary>
        /// The earliest weanling date of the litters in the cage; DateTime.MinValue without litters.
        /// </summary>
        public DateTime WeanlingDate {
            get {
                List<PupLitter> litters = Mice.OfType<PupLitter>().ToList();
                return litters.Count == 0 ? DateTime.MinValue : litters.Min(p => p.WeanlingDate);
            }
        }
        public bool IsWeanling {
            get {
                return Mice.OfType<PupLitter>().Any(p => p.IsWeanling);
            }
        }
        /// <summary>
        /// The day the newly weaned mice leave the postweanling period: PostweanlingDays after the
        /// weanling age of the youngest of them.
        /// </summary>
        public DateTime PostweanlingEndDate {
            get {
                List<Mouse2> weaned = Mice.OfType<Mouse2>().Where(m => m.isNewlyWeaned).ToList();
                if (weaned.Count == 0)
                    return DateTime.MaxValue;
                var settings = Properties.Settings.Default;
                return weaned.Max(m => m.dob).AddDays(settings.WeanlingAge + settings.PostweanlingDays);
            }
        }
        public bool PassedPostweanling {
            get {
                return DateTime.Today >= PostweanlingEndDate;
            }
        }
        /// <summary>
        /// More single mice than a cage may hold; litters stay with their mother and do not count.
        /// </summary>
        public bool Overcrowded {
            get {
                return Mice.OfType<Mouse2>().Count() > Properties.Settings.Default.MaxMicePerCage;
            }
        }

        public Cage(string id, string project, string notes) : base() {
            this.id = id;
            this.project = project;
            this.notes = notes;
            this.Mice = new List<Animal>();
        }

        public void AddAnimal(Animal animal) {
            animal.cageNum = id;
            animal.project = project;
            Mice.Add(animal);
        }

        public void SetID(string id) {
            this.id = id;
            foreach (Animal a in Mice)
                a.cageNum = id;
        }

        /// <summary>
        /// The animals stay where they are: only id, mouseline, notes and date are copied.
        /// </summary>
        public override void Set(SerializableObject obj) {
            base.Set(obj);
            Cage c = obj as Cage;
            if (c == null)
                return;
            SetID(c.id);
            this.project = c.project;
            foreach (Animal a in Mice)
                a.project = c.project;
        }

        /// <summary>
        /// The copy holds the same animals in a list of its own.
        /// </summary>
        public override object Clone() {
            Cage ret = new Cage(id, project, notes);
            ret.DateCreated = DateCreated;
            ret.Mice.AddRange(Mice);
            return ret;
        }
    }
}
