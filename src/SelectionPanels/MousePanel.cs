/*
 * Builds the clickable tiles that show animals. A MousePanel lays out either a grid of pups for a
 * litter or one mouse image with a row of status icons and a text label, and it handles selection,
 * dragging and a right-click menu. Its base, SelectablePanel, holds the window, renderer and
 * shared WindowState, records where each left press starts, and passes mouse up, move and
 * drag-over events to the window. Each panel's Selected flag is kept in step with
 * state.SelectedMice by SelectPanel and Deselect. PanelLabel shows a panel's text and forwards its
 * mouse events to the panel. When editable, it renames a project or cage and records before and
 * after mementos in the action log.
 */
using MouseJ.Serializable;
using MouseJ.UserActionLogs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MouseJ.Util;
using MouseJ.Windows.Dialogs;

namespace MouseJ.SelectionPanels
{
    public class MousePanel : SelectablePanel
    {
        /// <summary>
        /// Fixed outer size of every mouse panel, applied in the constructor; all the offsets below
        /// are placed inside it.
        /// </summary>
        public const int WIDTH = 133;
        public const int HEIGHT = 92;

        private const int ICON_OFFSET_X = 2;
        private const int ICON_OFFSET_Y = 2;
        private const int ICON_WIDTH = 20;
        private const int ICON_HEIGHT = 20;

        /// <summary>
        /// The mouse image fills x 7 to 57 and y 24 to 90, which leaves the strip above it for the
        /// status icon row at y 2 to 22.
        /// </summary>
        private const int MOUSE_OFFSET_X = 7;
        private const int MOUSE_OFFSET_Y = 24;
        private const int MOUSE_WIDTH = 50;
        private const int MOUSE_HEIGHT = 66;

        /// <summary>
        /// Pups sit in a grid four wide, each 25 by 33; with at most eight drawn, they fill two
        /// rows from x 7 to 107 and y 20 to 86.
        /// </summary>
        private const int PUP_WIDTH = 25;
        private const int PUP_HEIGHT = 33;
        private const int PUP_OFFSET_Y = 20;
        private const int PUPS_PER_ROW = 4;

        /// <summary>
        /// 7 + 50 + 15 = 72, so the 54-wide label spans x 72 to 126, right of the mouse image and
        /// inside the 133 width.
        /// </summary>
        private const int LABEL_OFFSET_X = MOUSE_OFFSET_X + MOUSE_WIDTH + 15;
        private const int LABEL_OFFSET_Y = 5;
        private const int LABEL_WIDTH = 54;
        private const int LABEL_HEIGHT = 66;

        private const int PUP_LABEL_X = 7;
        private const int PUP_LABEL_Y = 2;
        /// <summary>
        /// 133 - 7 = 126, so the litter label runs from x 7 to the right edge.
        /// </summary>
        private const int PUP_LABEL_WIDTH = WIDTH - PUP_LABEL_X;
        private const int PUP_LABEL_HEIGHT = ICON_HEIGHT;

        public Animal Animal { get; private set; }

        /// <summary>
        /// Maps an injection's colour name to the suffix of its resource image; for example,
        /// "Black" leads to the resource "injection_bk". A colour outside these eight keys makes
        /// the indexer throw KeyNotFoundException.
        /// </summary>
        Dictionary<string, string> colorAbbrev = new Dictionary<string, string>()
        {
            {"Red", "r"},
            {"Orange", "o"},
            {"Yellow", "y"},
            {"Green", "g"},
            {"Blue", "b"},
            {"Purple", "p"},
            {"Black", "bk"},
            {"White", "w"}
        };

        /// <summary>
        /// Only the status icons of the top row are kept here, so UpdateIcons can remove and
        /// rebuild them without touching the mouse or pup images.
        /// </summary>
        List<PanelIcon> icons;

        /// <summary>
        /// Create a new mouse panel from the serializable object, anim.
        /// </summary>
        /// <param name="index">The index of this mouse panel, used for shift mode.</param>
        /// <param name="location">The location of this panel in the window.</param>
        /// <param name="anim">The mouse object that this panel represents.</param>
        public MousePanel(int index, Point location, Animal anim, Window window) : base(window, anim, location, index)
        {
            Location = location;
            Animal = anim;

            icons = new List<PanelIcon>();

            Size = new Size(WIDTH, HEIGHT);
            // Only a Mouse2 has an id; a litter passes an empty string. The label is created
            // non-editable, so clicks on it never open its text box.
            string id = anim is Mouse2 ? (anim as Mouse2).id : "";

            PanelLabel label = new PanelLabel(renderer, this, false, state, window.Data, window.ActionLogs, id);
            label.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            // Any Animal that is not a PupLitter must be a Mouse2, or the cast in the other branch
            // throws InvalidCastException.
            if (anim is PupLitter)
            {
                PupLitter litter = (PupLitter)anim;

                // At most eight pup icons are drawn whatever the litter size; exactly eight pups
                // draw all eight.
                for (int i = 0; i < Math.Min(8, litter.count); i++)
                {
                    PanelIcon pupIcon = null;
                    // With more than eight pups, the eighth slot becomes a counter of the rest.
                    // For 12 pups, seven pup icons are drawn, then "5 more" (12 - 7).
                    if (litter.count > 8 && i == 7)
                    {
                        pupIcon = new PanelIcon((litter.count - 7) + " more", this, Properties.Resources.dot);
                    }
                    else
                    {
                        pupIcon = new PanelIcon("P" + anim.Age, this, ImageLib.MouseImage(anim.fur, anim.Age));
                    }
                    pupIcon.Size = new Size(PUP_WIDTH, PUP_HEIGHT);
                    // Column is i mod 4 and row is i div 4. For i = 5: x = 7 + 1*25 = 32 and y =
                    // 20 + 1*33 = 53.
                    pupIcon.Location = new Point(
                        MOUSE_OFFSET_X + (i % PUPS_PER_ROW) * PUP_WIDTH,
                        PUP_OFFSET_Y + (i / PUPS_PER_ROW) * PUP_HEIGHT
                    );
                    Controls.Add(pupIcon);
                }

                // The litter label spans the top strip where a mouse shows its icons; litters get
                // no status icons because UpdateIcons is only called in the mouse branch.
                label.SetText(litter.count + " Pups    P" + litter.Age);
                label.Size = new Size(PUP_LABEL_WIDTH, PUP_LABEL_HEIGHT);
                label.Location = new Point(PUP_LABEL_X, PUP_LABEL_Y);
                Controls.Add(label);
            }
            else
            {
                Mouse2 mouse = (Mouse2)anim;

                PanelIcon mouseIcon = new PanelIcon("P" + anim.Age, this, ImageLib.MouseImage(anim.fur, anim.Age));
                mouseIcon.Size = new Size(MOUSE_WIDTH, MOUSE_HEIGHT);
                mouseIcon.Location = new Point(MOUSE_OFFSET_X, MOUSE_OFFSET_Y);
                Controls.Add(mouseIcon);

                // Status icons are built after the mouse image is added and go along the top
                // strip.
                UpdateIcons();

                string s = mouse.GetGenderSymbol();

                // Three lines: gender symbol and id, age as "P" plus days, then genotype.
                label.SetText(s + " " + mouse.id + "\r\nP" + anim.Age + "\r\n" + mouse.genotype);
                label.Size = new Size(LABEL_WIDTH, LABEL_HEIGHT);
                label.Location = new Point(LABEL_OFFSET_X, LABEL_OFFSET_Y);
                Controls.Add(label);
            }

            // Set last, as the normal background; selection and hover later swap it.
            BackgroundImage = ImageLib.MouseBG(Animal);
        }

        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            // For a left press, the base handler records the start point and resets DragAmount to
            // 0 before anything below runs.
            base.OnMouseDown(sender, e);

            if (e.Button == MouseButtons.Left)
            {
                // A press on a panel that is already selected drags the whole selection, passed as
                // a list of Animal. DoDragDrop returns only once the drag ends.
                if (Selected)
                {
                    List<Animal> selectedMice = state.SelectedMice.Select(mp => mp.Animal).ToList();
                    DoDragDrop(selectedMice, DragDropEffects.Move);
                    window.ErasePlexiglass();

                    // Once DragAmount exceeds 10, the press counts as a drag and the selection
                    // stays. Otherwise it falls through and is handled as a click.
                    if (state.DragAmount > 10)
                    {
                        return;
                    }
                }

                if (state.CtrlMode)
                {
                    // Ctrl toggles this one panel and moves the anchor of later Shift ranges here.
                    state.MouseSelectionOrigin = Index;
                    if (Selected)
                        Deselect();
                    else
                        SelectPanel();
                }
                else if (state.ShiftMode)
                {
                    // Shift selects the inclusive range between the anchor and this panel, in
                    // either direction, and leaves the anchor in place. With anchor 2, clicking
                    // panel 5 selects 2 to 5 and clicking panel 0 selects 2, 1, 0. This relies on
                    // Index being the panel's position in state.MousePanels.
                    renderer.DeselectAllMice();
                    if (state.MouseSelectionOrigin <= Index)
                    {
                        for (int i = state.MouseSelectionOrigin; i <= Index; i++)
                        {
                            state.MousePanels[i].SelectPanel();
                        }
                    }
                    else if (state.MouseSelectionOrigin > Index)
                    {
                        for (int i = state.MouseSelectionOrigin; i >= Index; i--)
                        {
                            state.MousePanels[i].SelectPanel();
                        }
                    }
                }
                else
                {
                    // A plain click leaves only this panel selected and makes it the new anchor.
                    renderer.DeselectAllMice();
                    state.MouseSelectionOrigin = Index;
                    SelectPanel();
                }
            }
            // Mono can still report the left button of a press that selected a mouse: the new border
            // gives the panel a new window, and the release goes to the old one.
            else if (e.Button.HasFlag(MouseButtons.Right))
            {
                // Right-clicking an unselected panel replaces the selection with it. On a panel
                // that is already selected, the selection is kept, so the menu acts on every
                // selected panel.
                if (!state.SelectedMice.Contains(this))
                {
                    renderer.DeselectAllMice();
                    state.MouseSelectionOrigin = Index;
                    SelectPanel();
                }

                ContextMenuStrip strip = new ContextMenuStrip();

                var edit = new ToolStripMenuItem("Edit");
                var inject = new ToolStripMenuItem("Inject");
                var record = new ToolStripMenuItem("Show Record");
                var sac = new ToolStripMenuItem("Sacrifice");
                var delete = new ToolStripMenuItem("Delete");

                edit.Click += window.editMouseButton_Click;
                record.Click += window.recordButton_Click;
                delete.Click += window.deleteMouseButton_Click;
                sac.Click += window.sacButton_Click;
                inject.Click += window.injectionButton_Click;

                strip.Items.AddRange(new ToolStripItem[] { edit, record, inject, sac, delete });

                if (Animal is Mouse2 && (Animal as Mouse2).gender == Gender.Female)
                {
                    // The text follows the window's pregnancy checkbox, not this mouse's own flag,
                    // because clicking the item flips that checkbox.
                    var markPregnant = new ToolStripMenuItem((window.pregnantBox.Checked ? "Unmark" : "Mark As") + " Pregnant");
                    markPregnant.Click += markPregnant_Click;

                    strip.Items.Add(new ToolStripSeparator());
                    strip.Items.Add(markPregnant);

                    // "Create New Pups" appears only for a female already flagged pregnant.
                    if ((Animal as Mouse2).isPregnant)
                    {
                        var createPups = new ToolStripMenuItem("Create New Pups");
                        createPups.Click += window.newPupButton_Click;
                        strip.Items.Add(createPups);
                    }
                }

                // "Mate" is offered only when the selection holds at least one male and one female
                // Mouse2; litters are skipped by the as-cast.
                bool containsMale = false;
                bool containsFemale = false;
                foreach (MousePanel panel in state.SelectedMice)
                {
                    Mouse2 m = panel.Animal as Mouse2;
                    if (m != null)
                    {
                        containsMale |= m.gender == Gender.Male;
                        containsFemale |= m.gender == Gender.Female;
                    }
                }
                if (containsMale && containsFemale)
                {
                    var mate = new ToolStripMenuItem("Mate");
                    mate.Click += window.matingButton_Click;
                    strip.Items.Add(mate);
                }

                // Every Animal that is not a Mouse2 (a litter) gets "Wean".
                if (Animal is Mouse2 == false)
                {
                    var wean = new ToolStripMenuItem("Wean");
                    wean.Click += window.weanButton_Click;
                    strip.Items.Add(wean);
                }

                // The strip is attached to the window rather than shown here, so the window
                // displays it on the right-click; a fresh strip is built on every right press, and
                // the one of the press before is disposed.
                menu?.Dispose();
                menu = strip;
                window.ContextMenuStrip = strip;
            }

            // Runs after every press, including ones with other buttons, so the renderer redraws
            // any change of selection.
            renderer.UpdatePanelVisible();
        }

        /// <summary>
        /// Flips the window's pregnancy checkbox rather than changing the mouse directly.
        /// </summary>
        private void markPregnant_Click(object sender, EventArgs e)
        {
            window.pregnantBox.Checked = !window.pregnantBox.Checked;
        }

        public void UpdateIcons()
        {
            // Old icons are removed first, so repeated calls rebuild the row instead of stacking
            // copies.
            foreach (var icon in icons)
            {
                Controls.Remove(icon);
            }
            icons.Clear();

            Mouse2 mouse = Animal as Mouse2;
            if (mouse == null)
            {
                return;
            }

            // Each icon below depends on its own user setting and is added left to right in the
            // order checked.
            Properties.Settings settings = Properties.Settings.Default;

            if (mouse.RecentlyMated && settings.MatingIcon)
            {
                var days = mouse.DaysSinceLastMating;
                // "day" is used when the absolute value is at most 1, so 0 gives "Mated 0 day
                // ago".
                AddIcon(Properties.Resources.mating_s, "Mated " + days + (Math.Abs(days) > 1 ? " days ago" : " day ago"));
            }

            if (mouse.IsPupDeliveryToday && settings.DeliveryIcon)
            {
                AddIcon(Properties.Resources.pup_s, "Pup Delivery");
            }

            if (mouse.HasPlug && settings.PlugIcon)
            {
                // The plug date shown is the day after the last mating, or "unknown" when no
                // mating date is set (DateTime.MinValue).
                AddIcon(Properties.Resources.plug, "Plug Date: " + (mouse.LastMatingDate == DateTime.MinValue ? "unknown" : mouse.LastMatingDate.AddDays(1).ToShortDateString()));
            }

            // The pregnancy icon is left out on delivery day, so only the delivery icon shows
            // then.
            if (mouse.isPregnant && !mouse.IsPupDeliveryToday && settings.PregnancyIcon)
            {
                // Counted from the day after mating. Mated on the 1st, on the 10th this gives 10 -
                // 2 = 8 days.
                int days = (DateTime.Today - mouse.LastMatingDate.AddDays(1)).Days;
                AddIcon(Properties.Resources.pregnant,
                    "Pregnant for " + (mouse.LastMatingDate == DateTime.MinValue ? "unknown" : "" + days) + (Math.Abs(days) > 1 ? " days" : " day"));
            }

            if (mouse.IsInfertile && settings.InfertileIcon)
            {
                AddIcon(Properties.Resources.old, "May be infertile due to age.");
            }

            TupleList<string, string> colors = window.Data.injectionColors;
            foreach (var record in mouse.injectionRecords)
            {
                // Only injections newer than InjectionDisplayDays get an icon; with a setting of
                // 7, one from 3 days ago shows and one from 8 does not. TotalDays is fractional
                // when the record's date carries a time of day, and the tooltip then shows that
                // fraction.
                if ((DateTime.Today - record.date).TotalDays < settings.InjectionDisplayDays)
                {
                    // Two lookups: the injection name gives a colour name through injectionColors,
                    // and that gives the abbreviation used in the resource name.
                    string color = colorAbbrev[colors.Get(record.name)];
                    double days = (DateTime.Today - record.date).TotalDays;
                    string tooltip = record.name + " " + days + " day" + ((days > 1) ? "s" : "") + " ago";
                    AddIcon((Bitmap)Properties.Resources.ResourceManager.GetObject("injection_" + color), tooltip);
                }
            }
        }

        public void AddIcon(Bitmap image, string tooltip)
        {
            PanelIcon mouseIcon = new PanelIcon(tooltip, this, image);
            // The x position is 2 + count*20, so the third icon (count 2) starts at 42. Six icons
            // fit within the 133 width, the sixth spanning 102 to 122.
            mouseIcon.Location = new Point(ICON_OFFSET_X + icons.Count * ICON_WIDTH, ICON_OFFSET_Y);
            mouseIcon.Size = new Size(ICON_WIDTH, ICON_HEIGHT);
            Controls.Add(mouseIcon);
            icons.Add(mouseIcon);
        }

        public override void Deselect()
        {
            // The guard keeps a repeated call from resetting the look of a panel that is already
            // deselected.
            if (!Selected)
                return;

            base.Deselect();

            // Goes back to the normal background even if the pointer is over the panel; the hover
            // look returns only on the next enter.
            BackgroundImage = ImageLib.MouseBG(Animal);
            BorderStyle = BorderStyle.None;

            state.SelectedMice.Remove(this);
        }

        public override void SelectPanel()
        {
            // The guard stops this panel from being added to SelectedMice twice.
            if (Selected)
                return;

            base.SelectPanel();

            state.SelectedMice.Add(this);

            BorderStyle = BorderStyle.FixedSingle;
            BackgroundImage = ImageLib.MouseBG(Animal);
        }

        public void SelectAndRepaint()
        {
            // Repaints only when the selection actually changes.
            if (Selected)
            {
                return;
            }

            SelectPanel();
            renderer.UpdatePanelVisible();
        }

        public override void OnMouseEnter(object sender, EventArgs e)
        {
            if (Hovered)
                return;

            // Hovered is set even while selected, but the hover background is not applied, so the
            // selected look wins.
            Hovered = true;

            if (Selected)
                return;

            BackgroundImage = ImageLib.MouseHoverBG(Animal);
        }

        public override void OnMouseLeave(object sender, EventArgs e)
        {
            // Leave also fires when the pointer moves onto a child icon or the label, whose Leave
            // is forwarded here too. It is ignored while the pointer is still inside this panel
            // and inside the visible split-container area. A point over a part of the panel
            // scrolled out of view therefore counts as leaving.
            var splitPanel = window.mouseContainer.Panel1;

            if (ClientRectangle.Contains(PointToClient(MousePosition))
                && splitPanel.ClientRectangle.Contains(splitPanel.PointToClient(MousePosition)))
            {
                return;
            }

            Hovered = false;
            if (Selected)
                return;

            BackgroundImage = ImageLib.MouseBG(Animal);
        }

        public override string ToString()
        {
            return "Panel " + Index + ": " + Animal.ToString();
        }
    }

    public abstract class SelectablePanel : Panel
    {
        /// <summary>
        /// For mouse panels, this is the position in state.MousePanels that Shift range selection
        /// walks over.
        /// </summary>
        public int Index;
        protected Window window;
        protected Renderer renderer;
        public bool Selected;
        protected WindowState state;

        public bool Hovered { get; protected set; }
        /// <summary>
        /// The menu of the last right press; the next right press disposes it.
        /// </summary>
        protected static ContextMenuStrip menu;
        public abstract void OnMouseEnter(object sender, EventArgs e);
        public abstract void OnMouseLeave(object sender, EventArgs e);
        public SerializableObject Obj { get; private set; }

        /// <summary>
        /// The events are wired to virtual and abstract handlers, so subclasses change behaviour by
        /// overriding them. AllowDrop lets the panel receive DragOver, which is forwarded to the
        /// window.
        /// </summary>
        public SelectablePanel(Window window, SerializableObject obj, Point location, int index)
        {
            this.window = window;
            Location = location;
            Obj = obj;
            renderer = window.Renderer;
            state = window.State;
            Index = index;
            AllowDrop = true;
            BackgroundImageLayout = ImageLayout.Stretch;
            BorderStyle = BorderStyle.None;
            Selected = false;
            Hovered = false;
            MouseDown += OnMouseDown;
            MouseEnter += OnMouseEnter;
            MouseLeave += OnMouseLeave;
            MouseUp += OnMouseUp;
            MouseMove += OnMouseMove;
            DragOver += OnDragOver;
        }

        public virtual void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The point is converted through the sender, which may be a child label, so the
                // stored screen position is correct whichever control was pressed.
                state.MouseOrigin = ((Control)sender).PointToScreen(e.Location);
                state.DragPt = state.MouseOrigin;
                state.DragAmount = 0;
                state.MouseDownSender = (Control)sender;
            }
        }

        public virtual void SelectPanel()
        {
            Selected = true;
        }

        public virtual void Deselect()
        {
            Selected = false;
        }

        public virtual void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Release, move and drag-over are all handled by the window's handlers, which receive
            // the original sender.
            window.Window_MouseUp(sender, e);
        }

        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            window.Window_MouseMove(sender, e);
        }

        public void OnDragOver(object sender, DragEventArgs e)
        {
            window.Window_DragOver(sender, e);
        }
    }

    /// <summary>
    /// A Panel holding a Label and a hidden TextBox; the text box is swapped in while a name is
    /// being edited.
    /// </summary>
    public class PanelLabel : Panel
    {
        private Renderer renderer;
        private SelectablePanel parent;

        private bool editing;
        private bool editable;
        private WindowState state;
        private Data data;
        private ActionLog actionLog;
        private string id;
        public Label label;
        private TextBox textbox;
        private ToolTip toolTip;

        public PanelLabel(Renderer renderer, SelectablePanel parent, bool editable, WindowState state, Data data, ActionLog actionLog, string id)
        {
            this.state = state;
            this.renderer = renderer;
            this.parent = parent;
            this.editable = editable;
            this.data = data;
            this.actionLog = actionLog;
            this.id = id;

            // Transparent, so the owning panel's background shows through.
            BackColor = Color.Transparent;
            Font = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            label = new Label();
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.BackColor = Color.Transparent;
            // A press on the text goes through label_MouseDown, which calls the parent's handler
            // and then decides on editing. The other label events go straight to the parent, so
            // the text behaves like the panel itself.
            label.MouseDown += label_MouseDown;
            label.MouseUp += parent.OnMouseUp;
            label.MouseMove += parent.OnMouseMove;
            label.DragOver += parent.OnDragOver;
            label.MouseEnter += parent.OnMouseEnter;
            label.MouseLeave += parent.OnMouseLeave;
            label.MouseHover += Label_MouseHover;

            // Presses and hovers on the label panel's own margin are forwarded the same way.
            MouseDown += parent.OnMouseDown;
            MouseEnter += parent.OnMouseEnter;
            MouseLeave += parent.OnMouseLeave;

            Controls.Add(label);

            SizeChanged += OnSizeChanged;
            FontChanged += OnFontChanged;
            label.SizeChanged += Label_SizeChanged;

            textbox = new TextBox();
            textbox.TextAlign = HorizontalAlignment.Center;
            textbox.Visible = false;

            editing = false;
            // Only editable labels hook Enter and Leave on the text box, and these are the only
            // paths that reach SaveEdit.
            if (editable)
            {
                textbox.KeyDown += textbox_KeyDown;
                textbox.Leave += textbox_Leave;
            }
        }

        private void Label_MouseHover(object sender, EventArgs e)
        {
            // Created on first hover, then reused, and disposed along with this control. It shows
            // the full text, which may not fit the label.
            if (toolTip == null)
            {
                toolTip = new ToolTip();
                Disposed += (s, a) => toolTip.Dispose();
            }
            toolTip.SetToolTip(label, label.Text);
        }

        private void Label_SizeChanged(object sender, EventArgs e)
        {
            textbox.Size = label.Size;
        }

        public void SetAutoSize(bool autoSize)
        {
            AutoSize = autoSize;
            // GrowAndShrink lets the panel shrink as well as grow to fit the label.
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            label.AutoSize = autoSize;
        }

        public void SetText(string s)
        {
            label.Text = s;
        }

        private void OnFontChanged(object sender, EventArgs e)
        {
            label.Font = Font;
            textbox.Font = Font;
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            // When the label does not size itself, it is stretched to fill this panel.
            if (!label.AutoSize)
                label.Size = Size;
        }

        private void label_MouseDown(object sender, MouseEventArgs e)
        {
            parent.OnMouseDown(sender, e);
            if (editable && e.Button == MouseButtons.Left)
            {
                // The parent is handled first. Editing opens only on a left press of a label that
                // already has focus, without Ctrl or Shift, and with DragAmount under 10. The
                // first press just focuses the label, so a later press renames.
                if (label.Focused && state.DragAmount < 10 && !state.CtrlMode
                    && !state.ShiftMode)
                {
                    SetEditable(true);
                }
                else
                {
                    label.Focus();
                }
            }
        }

        private void textbox_Leave(object sender, EventArgs e)
        {
            // Enter and Leave both commit. The editing guard stops a second save when closing the
            // box after Enter also moves focus and fires Leave.
            if (editing)
            {
                SaveEdit();
                SetEditable(false);
            }
        }

        private void textbox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (editing)
                {
                    SaveEdit();
                    SetEditable(false);
                }
            }
        }

        private void SaveEdit()
        {
            // Starts from the typed text. If another project (or any cage in any project) already
            // has that id, " (1)", " (2)" and so on are appended until it is unique. For example,
            // "A" becomes "A (1)", or "A (2)" if that is taken too.
            id = textbox.Text;
            int suffix = 1;

            var mementos = new TupleList<Memento, Memento>();

            if (parent is ProjectPanel)
            {
                var p = (ProjectPanel) parent;
                var project = p.project;

                // The pair is a clone taken before SetID (the old state) and the live object (the
                // new state).
                mementos.Add(new Memento((Project) project.Clone()), new Memento(project));
                while (data.projects.Any(proj => proj.id == id && proj != project))
                {
                    id = textbox.Text + " (" + suffix++ + ")";
                }
                p.project.SetID(id);
            }
            else if (parent is CagePanel)
            {
                var cp = (CagePanel) parent;
                var cage = cp.Cage;

                mementos.Add(new Memento((Cage) cage.Clone()), new Memento(cage));
                // Cage ids are compared across the cages of every project, not only the cage's own
                // project.
                while (data.projects.Any(proj => proj.cages.Any(c => c.id == id && c != cp.Cage)))
                {
                    id = textbox.Text + " (" + suffix++ + ")";
                }
                cage.SetID(id);
            }
            // For a parent that is neither a project nor a cage panel, the list stays empty but is
            // still passed to AddAction.
            actionLog.AddAction(mementos);

            renderer.UpdatePanelVisible();
        }

        public void SetEditable(bool editable)
        {
            editing = editable;
            label.Visible = !editable;
            textbox.Visible = editable;
            // Every SetEditable(true) ends with SetEditable(false) from Enter or Leave, which
            // turns RespondsKeys back on.
            state.RespondsKeys = !editable;

            if (editable)
            {
                // The old text is fully selected, so typing replaces it.
                textbox.Text = label.Text;
                textbox.SelectionStart = 0;
                textbox.SelectionLength = textbox.Text.Length;
                Controls.Add(textbox);
                textbox.Focus();
                textbox.Location = label.Location;
            }
            else
            {
                // Shows the saved id, which may carry a suffix added by SaveEdit rather than the
                // text as typed.
                label.Text = id;
                Controls.Remove(textbox);
            }
        }
    }
}
