/*
 * Records a mouse's removal from the colony; the constructor, Set and Clone all copy the Mouse2
 * fields through the base class first, then the sacrifice date and reason.
 */
using System;
using System.Runtime.Serialization;

namespace MouseJ.Serializable {
    /// <summary>
    /// A mouse taken out of the colony, with the day and the reason.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class SacrificedMouse2 : Mouse2 {
        [DataMember]
        public DateTime SacDate { get; set; }
        [DataMember]
        public string SacReason { get; set; }

        public SacrificedMouse2() : base() {
            this.SacDate = DateTime.Today;
            this.SacReason = "";
        }

        public SacrificedMouse2(Mouse2 mouse, DateTime sacDate, string sacReason) : this() {
            // A sacrificed source also brings its own date and reason; the arguments below
            // overwrite them.
            Set(mouse);
            this.SacDate = sacDate;
            this.SacReason = sacReason;
        }

        public override void Set(SerializableObject obj) {
            base.Set(obj);
            SacrificedMouse2 s = obj as SacrificedMouse2;
            if (s == null)
                return;
            this.SacDate = s.SacDate;
            this.SacReason = s.SacReason;
        }

        public override object Clone() {
            // The arguments give the copy this object's date and reason.
            return new SacrificedMouse2((Mouse2)base.Clone(), SacDate, SacReason);
        }
    }
}
