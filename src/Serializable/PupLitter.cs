/*
 * A litter of pups kept as one Animal with a head count. Weaning status is derived from the date
 * of birth and the WeanlingAge setting. The class can expand a litter into individual
 * sacrificed-mouse records. It copies itself through Set, which copies the count, or through
 * Clone, which also clones the parents.
 */
using MouseJ.Util;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MouseJ.Serializable {
    [Serializable]
    [DataContract]
    public class PupLitter : Animal {

        [DataMember]
        public int count { get; set; }

        public DateTime WeanlingDate {
            get {
                // WeanlingAge is added as days. With a setting of 21, pups born on day 0 become
                // weanlings on day 21.
                return this.dob.AddDays(Properties.Settings.Default.WeanlingAge);
            }
        }
        public bool IsWeanling {
            get {
                // Inclusive: the litter counts as weaned on the weanling date itself.
                return DateTime.Today >= this.WeanlingDate;
            }
        }

        public PupLitter() {
        }

        public PupLitter(DateTime dob, Fur fur, string cageNum, Mouse2 father, Mouse2 mother, int count, string project) : base(dob, fur, cageNum, project, father, mother) {
            this.count = count;
        }

        public List<SacrificedMouse2> ToSacrificedMice(PupLitter pups, DateTime sacDate, string sacReason) {
            List<SacrificedMouse2> mice = new List<SacrificedMouse2>();
            // The records are built from the pups argument, not from this instance. A count of 0
            // or less gives an empty list.
            for (int i = 0; i < pups.count; i++) {
                // Each pup becomes a mouse with a blank ID, Unknown gender and an empty genotype.
                // It shares the litter's parents, cage, fur, notes and date of birth, and is
                // marked as not newly weaned.
                mice.Add(new SacrificedMouse2(
                    new Mouse2("", Gender.Unknown, pups.dob, pups.project,
                        "", pups.cageNum, pups.fur, pups.father, pups.mother,
                        pups.notes, false), sacDate, sacReason));
            }

            return mice;
        }

        public override void Set(SerializableObject obj) {
            base.Set(obj);
            PupLitter p = obj as PupLitter;
            if (p == null)
                return;
            // Only the count is added here. Every other field comes from Animal's Set.
            this.count = p.count;
        }

        /// <summary>
        /// Parents are cloned, so the copy does not share parent objects with this litter. Notes,
        /// creation date and reminders are copied too.
        /// </summary>
        public override object Clone() {
            return new PupLitter(this.dob, this.fur, this.cageNum,
                this.father?.Clone() as Serializable.Mouse2,
                this.mother?.Clone() as Serializable.Mouse2, this.count, this.project) {
                notes = this.notes, DateCreated = this.DateCreated,
                AgeReminders = this.AgeReminders.ConvertAll(a => (AgeReminder)a.Clone())
            };
        }

        public override string ToString() {
            return "[Pups] DOB=" + this.dob.ToShortDateString() + " Father=" + father + " Mother=" + mother + " Count=" + count;
        }

    }
}
