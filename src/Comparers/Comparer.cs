/*
 * Orders cages, animals, projects, records and sacrificed mice for sorting. Each class overrides
 * Compare with a single key comparison, and the sign of the result gives the order. The gender, id
 * and genotype comparers read those fields only from Mouse2 instances. Any other Animal gets a
 * default key, so all such animals tie with each other.
 */
using MouseJ.Serializable;
using System.Collections.Generic;

namespace MouseJ.Comparers {

    public class CageIDComparer : Comparer<Cage>
    {
        public override int Compare(Cage x, Cage y)
        {
            return x.id.CompareTo(y.id);
        }
    }

    public class GenderComparer : Comparer<Animal>
    {
        public override int Compare(Animal x, Animal y)
        {
            // An animal that is not a Mouse2 keeps Gender.Unknown, so where it lands next to mice
            // depends on Unknown's underlying value in the Gender enum.
            Gender gx = Gender.Unknown;
            Gender gy = Gender.Unknown;
            
            if (x is Mouse2)
            {   
                gx = (x as Mouse2).gender;
            }
            if (y is Mouse2)
            {
                gy = (y as Mouse2).gender;
            }
            return gx.CompareTo(gy);
        }
    }

    public class MouseIDComparer : Comparer<Animal>
    {
        public override int Compare(Animal x, Animal y)
        {
            // A non-Mouse2 animal keeps the empty id, which compares below any non-empty id. Such
            // animals therefore come first in an ascending sort, and the genotype comparer below
            // behaves the same way.
            string idx = "";
            string idy = "";

            if (x is Mouse2)
            {
                idx = (x as Mouse2).id;
            }
            if (y is Mouse2)
            {
                idy = (y as Mouse2).id;
            }

            return idx.CompareTo(idy);
        }
    }

    public class AgeComparer : Comparer<Animal>
    {
        public override int Compare(Animal x, Animal y)
        {
            return x.Age.CompareTo(y.Age);
        }
    }

    public class CreationDateComparer : Comparer<SerializableObject>
    { 
        public override int Compare(SerializableObject x, SerializableObject y)
        {
            return x.DateCreated.CompareTo(y.DateCreated);
        }
    }

    public class GenotypeComparer : Comparer<Animal>
    {
        public override int Compare(Animal x, Animal y)
        {
            string gx = "";
            string gy = "";

            if (x is Mouse2)
            {
                gx = (x as Mouse2).genotype;
            }
            if (y is Mouse2)
            {
                gy = (y as Mouse2).genotype;
            }

            return gx.CompareTo(gy);
        }
    }

    public class MouseNumberComparer : Comparer<Cage>
    {
        public override int Compare(Cage x, Cage y)
        {
            // Cages are ordered by how many mice they hold, so a cage with 2 mice sorts before one
            // with 5.
            return x.Mice.Count.CompareTo(y.Mice.Count);
        }
    }

    public class ProjectIDComparer : Comparer<Project>
    {
        public override int Compare(Project x, Project y)
        {
            // Ids starting with "New Mouseline" sort after all others, so projects still carrying a
            // default name fall to the end; two such ids are ordered by plain string comparison
            // between themselves.
            bool xHasNewName = x.id.StartsWith("New Mouseline");
            bool yHasNewName = y.id.StartsWith("New Mouseline");

            // Example: comparing "New Mouseline 3" with "C57" returns 1, which places "C57" first.
            if (xHasNewName && yHasNewName)
                return x.id.CompareTo(y.id);
            else if (xHasNewName)
                return 1;
            else if (yHasNewName)
                return -1;
            else
                return x.id.CompareTo(y.id);
        }
    }

    public class RecordComparer : Comparer<Record>
    {
        public override int Compare(Record x, Record y)
        {
            return x.date.CompareTo(y.date);
        }
    }

    public class SacDateComparer : Comparer<SacrificedMouse2>
    { 
        public override int Compare(SacrificedMouse2 x, SacrificedMouse2 y)
        {
            return x.SacDate.CompareTo(y.SacDate);
        }
    }
}
