/*
 * Tests that an ActionLog, fed pairs of before and after mementos, puts a colony's animals back on
 * Undo and reapplies the change on Redo. Each test builds the sample colony from
 * SerializerTests.Colony, changes an animal by hand, records the change as a pair, then checks
 * which object instances end up in the cage.
 */
using System;
using System.Linq;
using MouseJ.Serializable;
using MouseJ.UserActionLogs;
using Xunit;

namespace MouseJ.Tests
{
    public class UndoTests
    {
        [Fact]
        public void UndoFindsTheMouseItselfAndJoinsItsParentsToTheLiveMice()
        {
            Data data = SerializerTests.Colony();
            Cage cage = data.projects[0].cages[1];
            Mouse2 son = cage.Mice.OfType<Mouse2>().Single();
            Mouse2 twin = (Mouse2)son.Clone();
            cage.AddAnimal(twin);
            ActionLog log = new ActionLog();

            int index = cage.Mice.Count - 1;
            cage.Mice.RemoveAt(index);
            // A null second memento records a removal; the memento carries the index the clone
            // had, so undo can put it back at that position.
            log.AddAction(new TupleList<Memento, Memento> { { new Memento(twin, index), null } });
            log.Undo(data);
            // Because twin is a clone of son, these two checks show that undo reinserted the
            // removed instance itself and left son at index 0.
            Assert.Same(son, cage.Mice[0]);
            Assert.Same(twin, cage.Mice[index]);

            Mouse2 dad = son.father;
            Mouse2 before = (Mouse2)son.Clone();
            son.father = null;
            // The before memento holds a clone whose father still refers to dad, so undo must link
            // son back to that same live mouse.
            log.AddAction(new TupleList<Memento, Memento> { { new Memento(before), new Memento(son) } });
            log.Undo(data);
            Assert.Same(dad, son.father);
            log.Redo(data);
            Assert.Null(son.father);
        }

        [Fact]
        public void UndoOfAChangedLitterKeepsItsNotesAndEarlierReminders()
        {
            Data data = SerializerTests.Colony();
            PupLitter litter = data.projects[0].cages[1].Mice.OfType<PupLitter>().Single();
            litter.notes = "first litter";
            litter.AgeReminders.Add(new AgeReminder(10, AgeType.Postnatal));
            ActionLog log = new ActionLog();

            // The clone, taken after P10 was added, is what undo restores: the later P21 reminder
            // goes and the notes stay.
            PupLitter before = (PupLitter)litter.Clone();
            litter.AgeReminders.Add(new AgeReminder(21, AgeType.Postnatal));
            log.AddAction(new TupleList<Memento, Memento> { { new Memento(before), new Memento(litter) } });
            log.Undo(data);
            Assert.Equal("first litter", litter.notes);
            Assert.Equal(new[] { "P10" }, litter.AgeReminders.Select(a => a.ToString()));
        }
    }
}
