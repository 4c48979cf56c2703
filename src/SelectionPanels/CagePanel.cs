using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MouseJ.Util;
using MouseJ.Serializable;
using MouseJ.UserActionLogs;

namespace MouseJ.SelectionPanels {
	/// <summary>
	/// Panel for one cage: a background image that tracks selection and hover, the cage id label,
	/// and at most one status icon control in the top-right area.
	/// </summary>
	public class CagePanel : SelectablePanel{

		public const int WIDTH = 90;
		public const int HEIGHT = 30;

		public const int OFFSET_X = 10;
		public const int OFFSET_Y = 75;

		public const int ICON_WIDTH = 16;
		public const int ICON_HEIGHT = 16;

		public const int ICON_OFFSET_Y = 7;
		private const int ICONS_PER_ROW = 2;

		public const int LABEL_OFFSET_X = 4;
		private const int LABEL_OFFSET_Y = 8;

		public const int LABEL_WIDTH = 60;
		private const int LABEL_HEIGHT = 20;

		public const int ICON_OFFSET_X = 65;

		private Control icon;

		public Cage Cage { get; set; }

		public int LocalIndex { get; set; }


		public CagePanel(int index, Point location, Cage cage, Window window, int localIndex) : base(window, cage, location, index) {
			LocalIndex = localIndex;

			Location = location;

			TabStop = true;

			this.Size = new Size(WIDTH, HEIGHT);

			this.Cage = cage;

			this.BackgroundImage = ImageLib.CageBG;

			PanelLabel label = new PanelLabel(renderer, this, true, state, window.Data, window.ActionLogs, Cage.id);
			label.SetText(cage.id);
			label.Location = new Point(LABEL_OFFSET_X, LABEL_OFFSET_Y);
			label.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			label.SetAutoSize(true);

			this.Controls.Add(label);

			UpdateIcons();

			this.DragDrop += OnDragDrop;
			this.DragEnter += OnDragEnter;
		}

		/// <summary>
		/// Rebuilds the status icon from scratch, so it must be called again after any change to
		/// the cage's mice or dates. With no applicable icon, no icon control is left on the panel.
		/// </summary>
		public void UpdateIcons() {
			if (icon != null) {
				this.Controls.Remove(icon);
				icon.Dispose();
				icon = null;
			}

			bool mating = false;
			bool containsFemales = false;
			int maleCount = 0;

			// Only Mouse2 animals count here. Immature mice are ignored for the breeding and fight
			// checks, but any mouse can raise the delivery flag.
			foreach (Animal animal in Cage.Mice) {
				Mouse2 mouse = animal as Mouse2;

				if (mouse != null) {
					mating |= mouse.IsPupDeliveryToday;

					if (mouse.IsMature) {
						if (mouse.gender == Gender.Male) {
							maleCount++;
						}

						containsFemales |= (mouse.gender == Gender.Female);
					}
				}
			}

			List<PanelIcon> icons = new List<PanelIcon>();

			var settings = Properties.Settings.Default;

			if (Cage.IsWeanling && settings.WeanlingIcon) {
				icons.Add(new PanelIcon("Weanling on " + Cage.WeanlingDate.ToShortDateString(), this, Properties.Resources.weanling));
			}
			if (Cage.PassedPostweanling && settings.PostweanIcon) {
				icons.Add(new PanelIcon("Passed postweanling period on " + Cage.PostweanlingEndDate.ToShortDateString(), this, Properties.Resources.bottle));
			}
			if (Cage.Overcrowded && settings.OvercrowdedIcon) {
				icons.Add(new PanelIcon("Overcrowded", this, Properties.Resources.unhappy));
			}
			if (mating && settings.DeliveryIcon) {
				icons.Add(new PanelIcon("Close to pup delivery", this, Properties.Resources.pup_s));
			}
			// Exactly one mature male with a mature female marks a breeding cage, and two or more
			// mark potential fights. Females with no mature male add neither icon.
			if (containsFemales) {
				if (maleCount == 1 && settings.BreedingCageIcon) {
					icons.Add(new PanelIcon("Breeding cage", this, Properties.Resources.mating_s));
				}
				else if (maleCount > 1 & containsFemales && settings.MaleFightIcon) {
					icons.Add(new PanelIcon("Potential male fights", this, Properties.Resources.conflict));
				}
			}

			// Several icons collapse into one NotificationButton positioned from this panel's
			// screen location. A single icon is added directly, so the panel only ever holds one
			// icon control.
			if (icons.Count > 0) {
				if (icons.Count > 1) {
					icon = new NotificationButton(window.cageContainer.Panel2.PointToScreen(this.Location), icons);
				}
				else {
					icon = icons[0];
				}

				icon.Size = new Size(ICON_WIDTH, ICON_HEIGHT);
				icon.Location = new Point(ICON_OFFSET_X, ICON_OFFSET_Y);
				this.Controls.Add(icon);
			}
		}

		public void OnDragDrop(object sender, DragEventArgs e) {
			// Mono hands a press that ends without moving the previous drag's data; only a real
			// drag (more than 10 units of movement) drops.
			if (state.DragAmount <= 10) {
				return;
			}

			object result = e.Data.GetData(typeof(List<Animal>));
			object resultCages = e.Data.GetData(typeof(List<Cage>));

			if (result != null) {
				var arg = new TupleList<Memento, Memento>();

				List<Animal> animals = (List<Animal>) result;

				// Only mice dragged in from a different project trigger the warning. The OK button
				// is relabelled to "Continue" for this one dialog and restored right after.
				if (animals.Any(anim => anim.project != Cage.project)) {
					MessageBoxManager.OK = "Continue";
					MessageBoxManager.Register();
					DialogResult dr = MessageBox.Show("You are moving a mouse to a different mouseline. Are you sure you want to continue?", 
						"Moving to different mouseline", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
					MessageBoxManager.Unregister();

					if (dr == DialogResult.Cancel) {
						return;
					}
				}

				// Each mouse is taken out of the selected cage that holds it, by its index there. The
				// clone and that index are kept so undo can put it back in the same slot.
				foreach (Animal anim in animals) {
					// Make clone to preserve state of "original" cage
					Animal clone = (Animal) anim.Clone();

					List<Animal> mice = state.SelectedCages.First(cp => cp.Cage.Mice.Contains(anim)).Cage.Mice;
					int index = mice.IndexOf(anim);
					mice.RemoveAt(index);
					Cage.AddAnimal(anim);

					// The new position is the last slot, because AddAnimal appends to the target
					// cage.
					arg.Add(new Memento(clone, index), new Memento(anim, Cage.Mice.Count - 1));
				}

				// All moves from one drop are recorded as a single action, so one undo reverses
				// the whole drop.
				window.ActionLogs.AddAction(arg);
				
				UpdateIcons();
				state.GetFirstSelectedCage().UpdateIcons();
				
				renderer.RepaintMousePanels();
				renderer.UpdatePanelVisible();
			}
			else if (resultCages != null) {
				if (MessageBox.Show("Do you want to merge the cages?", "Merge Cages", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
					return;
				}

				var arg = new TupleList<Memento, Memento>();

				List<Cage> cages = (List<Cage>) resultCages;

				// Every mouse of each dragged cage is appended to this cage, and then the emptied
				// cage is removed from its project's cage list. The position it had in that list
				// is recorded for undo.
				foreach (Cage cage in cages) {
					foreach (Animal animal in cage.Mice) {
						// Make clone to preserve state of "original" animal
						Animal clone = (Animal) animal.Clone();

						Cage.AddAnimal(animal);

						// First animal holds state of "original" cage (pre-deletion)
						arg.Add(new Memento(clone), new Memento(animal));
						// Second animal holds state of "new" cage (post-move)
						arg.Add( null, new Memento(animal, Cage.Mice.Count - 1));
					}

					List<Cage> parentCageList = window.Data.GetProject(cage.project).cages;
					int oldPosition = parentCageList.IndexOf(cage);
					parentCageList.RemoveAt(oldPosition);

					// Need to have latest animal state of old cage to be preserved
					arg.Add(new Memento(cage, oldPosition), null);
				}

				window.ActionLogs.AddAction(arg);

				renderer.RepaintAll();
				renderer.UpdatePanelVisible();
			}
		}

		public void OnDragEnter(object sender, DragEventArgs e) {
			List<Cage> c = (List<Cage>) e.Data.GetData(typeof(List<Cage>));
			// Cage drags are accepted only if this cage is not among them. That stops a cage from
			// being merged into itself.
			if(e.Data.GetData(typeof(List<Animal>)) != null || (c != null && !c.Contains(Cage))) {
				e.Effect = DragDropEffects.Move;
			}
		}

		public override void OnMouseDown(object sender, MouseEventArgs e) {

			base.OnMouseDown(sender, e);

			if (e.Button == MouseButtons.Left) {
				// Gather selected cages..
				List<Cage> selectedCages = state.SelectedCages.Select(cp => cp.Cage).ToList();

				// If the panel is selected, start a dragndrop operation
				if (Selected) {
					// DoDragDrop blocks until the drag ends. A drag longer than 10 keeps the
					// current selection instead of being treated as a click.
					this.DoDragDrop(selectedCages, DragDropEffects.Move);

					window.ErasePlexiglass();

					if (state.DragAmount > 10) {
						return;
					}
				}

				if (state.Overlay != null) {
					state.Overlay.Dispose();
				}

				renderer.DeselectAllMice();

				// We check on CTRL mode, so that pressing CTRL and clicking several cages will (de-)select each separately
				if (state.CtrlMode) {
					// Start new selection on this cage
					state.CageSelectionOrigin = Index;

					// If the panel is selected, deselect and repaint
					if (Selected) {
						DeselectAndRepaint();
						renderer.UpdatePanelVisible();
					}
					else {
						SelectAndRepaint();
					}
				}
				else if (state.ShiftMode) {
					renderer.DeselectAllCages();

					/*
					 * Deslect cages, select from cage selection origin to this one in increasing order
					 */
					if (state.CageSelectionOrigin <= Index) {
						for (int i = state.CageSelectionOrigin; i <= Index; i++) {
							state.CagePanels[i].SelectPanel();
						}
					}
					// Same thing in decreasing order
					else if (state.CageSelectionOrigin > Index) {
						for (int i = state.CageSelectionOrigin; i >= Index; i--) {
							state.CagePanels[i].SelectPanel();
						}
					}

					renderer.UpdatePanelVisible();
					renderer.RepaintMousePanels();
				}
					// Otherwise, just select this cage
				else {
					renderer.DeselectAllCages();

					state.CageSelectionOrigin = Index;
					SelectAndRepaint();
				}
			}
			// Left may be a release that Mono lost (see MousePanel).
			else if (e.Button.HasFlag(MouseButtons.Right)) {
				// Right-clicking an unselected cage selects only that cage, so Edit and Delete act
				// on the cage that was clicked.
				if (!Selected) {
					renderer.DeselectAllCages();
					state.CageSelectionOrigin = Index;
					SelectAndRepaint();
				}

				// A new menu is built on every right-click and assigned to the window, and the
				// previous one is disposed.
				ContextMenuStrip cms = new ContextMenuStrip();
				ToolStripMenuItem item1 = new ToolStripMenuItem("Edit");
				ToolStripMenuItem item2 = new ToolStripMenuItem("Delete");

				item1.Click += window.editCageButton_Click;
				item2.Click += window.deleteCageButton_Click;

				cms.Items.AddRange(new ToolStripItem[] { item1, item2 });
				menu?.Dispose();
				menu = cms;
				window.ContextMenuStrip = cms;
				renderer.UpdatePanelVisible();
			}
		}

		/// <summary>
		/// The early return keeps SelectedCages free of duplicate entries for this panel.
		/// </summary>
		public override void SelectPanel() {
			if (Selected) {
				return;
			}

			base.SelectPanel();
			this.BackgroundImage = ImageLib.CageSelectionBG;

			/* Add to cages selected list */
			state.SelectedCages.Add(this);
		}

		public void SelectAndRepaint() {
			if (Selected) {
				return;
			}

			SelectPanel();
			renderer.RepaintMousePanels();
			renderer.UpdatePanelVisible();
		}

		public void DeselectAndRepaint() {
			if (!Selected) {
				return;
			}

			Deselect();
			renderer.UpdatePanelVisible();
			renderer.RepaintMousePanels();
		}

		/// <summary>
		/// Mirrors SelectPanel: the background is restored and the panel is removed from
		/// SelectedCages.
		/// </summary>
		public override void Deselect() {
			if (!Selected) {
				return;
			}

			base.Deselect();
			this.BackgroundImage = ImageLib.CageBG;

			state.SelectedCages.Remove(this);
		}

		public override void OnMouseEnter(object sender, EventArgs e) {
			if (Hovered) {
				return;
			}

			Hovered = true;

			if (Selected) {
				return;
			}

			this.BackgroundImage = ImageLib.CageHoverBG;
		}

		public override void OnMouseLeave(object sender, EventArgs e) {

			Panel container = window.cageContainer.Panel2;
			// A leave event raised while the pointer is still inside this panel and the container,
			// such as when it moves onto the label or icon, keeps the hover look.
			if (this.ClientRectangle.Contains(this.PointToClient(MousePosition)) && container.ClientRectangle.Contains(container.PointToClient(MousePosition))) {
				return;
			}

			Hovered = false;
			if (Selected) {
				return;
			}

			this.BackgroundImage = ImageLib.CageBG;
		}
	}

}
