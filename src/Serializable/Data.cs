/*
 * The serialised root of the data set. It holds the project list, modification stamp and user,
 * injection colours, and sacrificed mice. AddProject and AddCage rename incoming IDs with a " (n)"
 * suffix until they are unique. Project IDs are checked against other projects, and cage IDs
 * against the cages of every project. Insert and remove go straight to the list with no renaming.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using MouseJ.Properties;
using MouseJ.Util;

namespace MouseJ.Serializable {
    [DataContract]
    public class Data {
        [DataMember]
        public string requiredVersion { get; set; }

        [DataMember]
        public List<Project> projects { get; private set; }

        [DataMember]
        public DateTime lastModified { get; set; }

        [DataMember]
        public string lastModifiedUser { get; set; }

        [DataMember]
        public TupleList<string, string> injectionColors { get; private set; }

        [DataMember]
        public List<SacrificedMouse2> SacrificedMice2 { get; set; }

        /// <summary>
        /// DataContractSerializer does not run constructors, so these defaults apply only to
        /// objects built with new Data(). requiredVersion is left null here.
        /// </summary>
        public Data() {
            this.projects = new List<Project>();
            this.lastModified = DateTime.MinValue;
            this.lastModifiedUser = "";
            this.injectionColors = new TupleList<string, string>();
            this.SacrificedMice2 = new List<SacrificedMouse2>();
        }

        public void AddProject(Project proj) {
            // Make the project ID unique
            string newID = proj.id;
            int suffix = 1;
            // The suffix is always added to the original ID, never stacked. If "A" and "A (1)"
            // exist, the loop tries "A (1)" and then settles on "A (2)".
            while (projects.Any(p => p.id == newID))
                newID = proj.id + " (" + suffix++ + ")";

            proj.SetID(newID);

            // Do the same for cages in this project
            foreach (Cage c in proj.cages) {
                suffix = 1;
                newID = c.id;
                // Each cage is checked against cages already stored in the list. proj is added
                // only afterwards, so its own cages are not compared with one another here.
                while (projects.Any(p => p.cages.Any(cChild => cChild.id == newID)))
                    newID = c.id + " (" + suffix++ + ")";
                c.SetID(newID);
            }

            projects.Add(proj);
        }

        public void InsertProject(int index, Project p) {
            projects.Insert(index, p);
        }

        public void RemoveProject(Project p) {
            projects.Remove(p);
        }

        public void RemoveProjectAt(int index) {
            projects.RemoveAt(index);
        }

        public bool ExistsProject(string name) {
            return projects.Any(p => p.id == name);
        }

        public Project GetProject(string name) {
            // List.Find returns null when no project has this ID. AddCage relies on that.
            return projects.Find(p => p.id == name);
        }

        public void AddCage(Cage cage) {
            Project proj = GetProject(cage.project);
            // Adding a cage to non-existent project, so create the project first.
            if (proj == null) {
                // The new project is appended directly. It needs no renaming because GetProject
                // just found no project with this ID.
                proj = new Project(cage.project);
                this.projects.Add(proj);
            }
            // Now check if ID is unique
            string newID = cage.id;
            int suffix = 1;
            // Cage IDs must be unique across all projects, not only within the target project.
            while (projects.Any(p => p.cages.Any(c => c.id == newID)))
                newID = cage.id + " (" + suffix++ + ")";

            cage.SetID(newID);
            proj.AddCage(cage);
        }
    }
}
