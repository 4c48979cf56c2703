using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace MouseJ.Serializable {
    /// <summary>
    /// Something that happened to a mouse on a date; records are listed in date order.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class Record : ICloneable {
        [DataMember]
        public DateTime date { get; set; }

        public abstract object Clone();
    }

    /// <summary>
    /// A mating on a date, with the partners it was with and whether a plug was seen.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MatingRecord : Record {
        [DataMember]
        public bool hasPlug { get; set; }
        [DataMember]
        public List<Mouse2> MatingPartners { get; set; }

        public MatingRecord(DateTime date, bool hasPlug, List<Mouse2> matingPartners) {
            this.date = date;
            this.hasPlug = hasPlug;
            this.MatingPartners = matingPartners;
        }

        /// <summary>
        /// The partners are the same mice in a list of its own.
        /// </summary>
        public override object Clone() {
            return new MatingRecord(date, hasPlug, new List<Mouse2>(MatingPartners));
        }

        public override string ToString() {
            return date.ToShortDateString() + " Mated with " + string.Join(", ", MatingPartners.Select(m => m.ToShortString()))
                + (hasPlug ? " (plug)" : "");
        }
    }

    [Serializable]
    [DataContract]
    public class InjectionRecord : Record {
        [DataMember]
        public string name { get; set; }

        public InjectionRecord(string name, DateTime date) {
            this.name = name;
            this.date = date;
        }

        public override object Clone() {
            return new InjectionRecord(name, date);
        }

        public override string ToString() {
            return name + " " + date.ToShortDateString();
        }
    }

    [Serializable]
    [DataContract]
    public class WeightRecord : Record {
        /// <summary>
        /// Grams.
        /// </summary>
        [DataMember]
        public double weight { get; set; }

        public WeightRecord(double weight, DateTime date) {
            this.weight = weight;
            this.date = date;
        }

        public override object Clone() {
            return new WeightRecord(weight, date);
        }

        public override string ToString() {
            return weight + " g " + date.ToShortDateString();
        }
    }

    /// <summary>
    /// A reminder for the day an animal reaches an embryonic (E) or postnatal (P) age.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AgeReminder : ICloneable {
        [DataMember]
        public int Age { get; set; }
        [DataMember]
        public AgeType Type { get; set; }

        public AgeReminder(int age, AgeType type) {
            this.Age = age;
            this.Type = type;
        }

        public object Clone() {
            return new AgeReminder(Age, Type);
        }

        public override string ToString() {
            return (Type == AgeType.Embryonic ? "E" : "P") + Age;
        }
    }
}
