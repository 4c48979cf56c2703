/*
 * An ordered, serialisable list of key/value pairs stored as MyTuple. Tuple values are passed in
 * and out through implicit conversions. Lookups scan the list in order, and duplicate keys are
 * allowed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MouseJ.Serializable {
    [CollectionDataContract]
    public class TupleList<T1, T2> : List<MyTuple<T1, T2>> {
        public TupleList() : base() { }
        public TupleList(List<T1> list1, List<T2> list2) : this() {
            // Zips two lists into pairs, padding the shorter side with default values. Example:
            // [a, b, c] and [1] give (a, 1), (b, default) and (c, default). Two empty lists give
            // an empty list.
            if (list1.Count > list2.Count) {
                for (int i = 0; i < list1.Count; i++) {
                    if (i < list2.Count)
                        Add(list1[i], list2[i]);
                    else
                        Add(list1[i], default(T2));
                }
            }
            else {
                for (int i = 0; i < list2.Count; i++) {
                    if (i < list1.Count)
                        Add(list1[i], list2[i]);
                    else
                        Add(default(T1), list2[i]);
                }
            }
        }

        public void Add(T1 item1, T2 item2) {
            // The Tuple is turned into a MyTuple by the implicit conversion below.
            base.Add(new Tuple<T1, T2>(item1, item2));
        }

        public void Push(T1 item1, T2 item2) {
            // Inserts at index 0, so the newest pair comes first and Get finds it before any older
            // pair with the same key.
            base.Insert(0, new Tuple<T1, T2>(item1, item2));
        }

        public List<T1> Keys() {
            List<T1> l = new List<T1>();
            foreach (Tuple<T1, T2> tup in this)
                l.Add(tup.Item1);
            return l;
        }

        /// <summary>
        /// A linear scan that returns the value of the first matching key. It returns default(T2)
        /// when no key matches, so a missing key and a stored default value look alike.
        /// </summary>
        public T2 Get(T1 key) {
            foreach (Tuple<T1, T2> tup in this)
                if (tup.Item1.Equals(key))
                    return tup.Item2;
            return default(T2);
        }

        public override string ToString() {
            if (this.Count == 0)
                return "[]";
            return ToStringHelper(this.Count - 1) + "]";
        }

        /// <summary>
        /// Builds from the front by recursion, one call per element. Example: two items give "[" +
        /// "(a, 1)" + ", (b, 2)", and ToString then adds "]".
        /// </summary>
        public string ToStringHelper(int count) {
            if (count < 0)
                return "[";
            string comma = count == 0 ? "" : ", ";
            return ToStringHelper(count - 1) + comma + base[count].ToString();
        }
    }

    /// <summary>
    /// A pair with settable members, so DataContractSerializer can write and read it.
    /// </summary>
    [DataContract]
    public class MyTuple<T1, T2> {
        [DataMember]
        public T1 Item1 { get; set; }
        [DataMember]
        public T2 Item2 { get; set; }

        public MyTuple() { }

        public static implicit operator MyTuple<T1, T2>(Tuple<T1, T2> t) {
            return new MyTuple<T1, T2> {
                Item1 = t.Item1,
                Item2 = t.Item2
            };
        }

        public static implicit operator Tuple<T1, T2>(MyTuple<T1, T2> t) {
            return Tuple.Create<T1, T2>(t.Item1, t.Item2);
        }

        /// <summary>
        /// This is an overload, not an override of object.Equals. List lookups such as Contains
        /// therefore still compare MyTuple objects by reference.
        /// </summary>
        public bool Equals(MyTuple<T1, T2> tup) {
            if (this.Item1.Equals(tup.Item1))
                return this.Item2.Equals(tup.Item2);
            return false;
        }

        public override string ToString() {
            return "(" + Item1 + ", " + Item2 + ")";
        }
    }
}
