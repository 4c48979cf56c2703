/*
 * One mouse record. It extends Animal with gender, genotype, pregnancy and weaning flags, and
 * lists of mating, injection and weight records. Breeding status is derived from the last mating
 * record, today's date and the application's settings. Those figures depend on one another in a
 * chain: HasPlug and RecentlyMated rest on DaysSinceLastMating, which rests on LastMatingDate. Set
 * copies fields by reference. Clone builds on Set, then gives the copy its own record lists and
 * cloned parents. IsReference on the contract makes the serializer keep shared references, for
 * example one mother shared by several mice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using MouseJ.Util;

namespace MouseJ.Serializable {
    [Serializable]
    [DataContract(IsReference = true)]
    public class Mouse2 : Animal {
        [DataMember]
        public Gender gender { get; set; }
        [DataMember]
        public string genotype { get; set; }
        [DataMember]
        public List<MatingRecord> matingRecords { get; set; }
        [DataMember]
        public List<InjectionRecord> injectionRecords { get; set; }
        [DataMember]
        public List<WeightRecord> WeightRecords { get; set; }
        [DataMember]
        public bool isPregnant { get; set; }
        [DataMember]
        public bool isNewlyWeaned { get; set; }
        public bool HasPlug {
            get {
                // True only when the mouse is not marked pregnant, has a mating within
                // MatingDisplayDays, and that last record has a plug. With no mating records,
                // RecentlyMated is false, so LastMatingRecord is not read.
                return !isPregnant && RecentlyMated && LastMatingRecord.hasPlug;
            }
        }
        public bool IsMature {
            get {
                // A mouse of Unknown gender is never mature, whatever its age.
                return (gender == Gender.Male && Age >= Properties.Settings.Default.MaleMatingAge)
                    || (gender == Gender.Female && Age >= Properties.Settings.Default.FemaleMatingAge);
            }
        }
        public MatingRecord LastMatingRecord {
            get {
                return this.matingRecords.LastOrDefault();
            }
        }
        public Mouse2 LastMatedPartner {
            get {
                MatingRecord mr = this.LastMatingRecord;
                // A null record makes the comparison false, so the method returns null. That
                // happens when there are no mating records, and also when the last record has no
                // partners. Otherwise the last partner in the list is returned.
                if (mr?.MatingPartners.Count > 0)
                    return mr?.MatingPartners[mr.MatingPartners.Count - 1];
                return null;
            }
        }
        public DateTime PregnantDate {
            get {
                // The day after the last mating. With no records this is one day after
                // DateTime.MinValue.
                return LastMatingDate.AddDays(1);
            }
        }
        public DateTime LastMatingDate {
            get {
                if (this.matingRecords.Count > 0)
                    return LastMatingRecord.date;
                return DateTime.MinValue;
            }
        }
        public int DaysSinceLastMating {
            get {
                // With no mating records, LastMatingDate is DateTime.MinValue. The result is then
                // a very large day count, so RecentlyMated comes out false.
                return (int)(DateTime.Today - LastMatingDate).TotalDays;
            }
        }
        public bool RecentlyMated {
            get {
                return DaysSinceLastMating <= Properties.Settings.Default.MatingDisplayDays;
            }
        }
        public bool IsPupDeliveryToday {
            get {
                // A three-day window. Pregnant mice from 18 to 20 days after the last mating, both
                // ends included, count as due.
                return isPregnant && DaysSinceLastMating >= 18 && DaysSinceLastMating <= 20;
            }
        }
        public bool IsInfertile {
            get {
                // True from the day dob plus InfertileAge months is reached onward, including that
                // day.
                return this.dob.AddMonths(Properties.Settings.Default.InfertileAge) <= DateTime.Today;
            }
        }

        public Mouse2() : base() {
            this.matingRecords = new List<MatingRecord>();
            this.isPregnant = false;
            this.injectionRecords = new List<InjectionRecord>();
            this.gender = Gender.Unknown;
            this.genotype = "";
            this.isNewlyWeaned = false;
            this.WeightRecords = new List<WeightRecord>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so every record list starts empty before
        /// the given fields are set.
        /// </summary>
        public Mouse2(string id, Gender gender, DateTime dob, string project,
            string genotype, string cageNum, Fur fur, Mouse2 father, Mouse2 mother,
            string notes, bool isNewlyWeaned) : this() {

            this.id = id;
            this.gender = gender;
            this.dob = dob;
            this.project = project;
            this.genotype = genotype;
            this.cageNum = cageNum;
            this.fur = fur;
            this.father = father;
            this.mother = mother;
            this.notes = notes;
            this.isNewlyWeaned = isNewlyWeaned;
        }

        public Mouse2(string id, Gender gender, DateTime dob, string project,
            string genotype, string cageNum, Fur fur, Mouse2 father, Mouse2 mother,
            string notes, bool isNewlyWeaned, bool isPregnant,
            List<MatingRecord> matingRecords, List<InjectionRecord> injectionRecords,
            List<AgeReminder> ageReminders, List<WeightRecord> weightRecords)
            : this(id, gender, dob, project, genotype, cageNum, fur, father, mother,
            notes, isNewlyWeaned) {

            // The passed lists are stored as they are, without copies, so the caller and this
            // mouse share them.
            this.isPregnant = isPregnant;
            this.matingRecords = matingRecords;
            this.injectionRecords = injectionRecords;
            this.WeightRecords = weightRecords;
            this.AgeReminders = ageReminders;
        }

        public override string ToString() {
            return "ID=" + id + ", Gender=" + gender + ", DOB=" + dob.ToShortDateString()
                + ", Project=" + project + ", Genotype=" + genotype + ", Cage=" + cageNum;
        }

        public static Gender GetGender(string s) {
            // Matching ignores case, so "M", "Male" and "m" all give Male. Any other text gives
            // Unknown.
            switch (s.ToLower()) {
                case "m":
                case "male":
                    return Gender.Male;
                case "f":
                case "female":
                    return Gender.Female;
                default:
                    return Gender.Unknown;
            }
        }

        public string GetGenderSymbol() {
            switch (gender) {
                case Gender.Male:
                    return "♂";
                case Gender.Female:
                    return "♀";
                default:
                    return "?";
            }
        }

        public string GetGenderString() {
            switch (gender) {
                case Gender.Male:
                    return "m";
                case Gender.Female:
                    return "f";
                default:
                    return "?";
            }
        }

        public static Fur GetFur(string s) {
            // Any text not in these lists, including an empty string, gives Black.
            switch (s.ToLower()) {
                case "w":
                case "wh":
                case "white":
                case "alb":
                case "albino":
                    return Fur.Albino;
                case "ag":
                case "agouti":
                case "br":
                case "brown":
                    return Fur.Agouti;
                default:
                    return Fur.Black;
            }
        }

        public override void Set(SerializableObject obj) {
            base.Set(obj);
            // base.Set runs first. If obj is not a Mouse2, only that base part is copied.
            Mouse2 m = obj as Mouse2;
            if (m == null)
                return;
            this.id = m.id;
            this.genotype = m.genotype;
            this.gender = m.gender;
            this.isNewlyWeaned = m.isNewlyWeaned;
            // The lists are shared with m, not copied. Clone depends on this call and then
            // replaces them.
            this.matingRecords = m.matingRecords;
            this.injectionRecords = m.injectionRecords;
            this.isPregnant = m.isPregnant;
            this.AgeReminders = m.AgeReminders;
            this.WeightRecords = m.WeightRecords;
        }

        public override object Clone() {
            Mouse2 ret = new Mouse2();
            ret.Set(this);
            ret.matingRecords = new List<MatingRecord>();
            foreach (MatingRecord matingRecord in this.matingRecords) {
                ret.matingRecords.Add((MatingRecord)matingRecord.Clone());
            }
            ret.injectionRecords = new List<InjectionRecord>();
            foreach (InjectionRecord inject in this.injectionRecords) {
                ret.injectionRecords.Add((InjectionRecord)inject.Clone());
            }
            // The weight list is a new list, but it holds the same WeightRecord objects. Mating
            // records, injection records and reminders are cloned one by one.
            ret.WeightRecords = new List<WeightRecord>(this.WeightRecords);
            ret.AgeReminders = new List<AgeReminder>();
            foreach (AgeReminder a in this.AgeReminders) {
                ret.AgeReminders.Add((AgeReminder)a.Clone());
            }
            // Parents are cloned recursively, so the copy gets its own full ancestry chain.
            ret.mother = (Mouse2)this.mother?.Clone();
            ret.father = (Mouse2)this.father?.Clone();
            return ret;
        }

        public override bool Equals(object obj) {
            Mouse2 m = obj as Mouse2;
            if (m == null)
                return false;

            // Parents are compared with Equals, so the comparison walks the whole ancestry. Two
            // mice are equal only when every ancestor on both sides also matches.
            bool equalMothers = (this.mother == null && m.mother == null) ||
                (this.mother != null && m.mother != null && this.mother.Equals(m.mother));
            bool equalFathers = (this.father == null && m.father == null) ||
                (this.father != null && m.father != null && this.father.Equals(m.father));
            return this.id == m.id
                && this.genotype == m.genotype
                && this.dob == m.dob
                && this.gender == m.gender
                && project == m.project
                && equalMothers && equalFathers
                && fur == m.fur;
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public string ToShortString() {
            return this.id + this.GetGenderSymbol() + " (" + this.genotype + ")";
        }
    }
}
