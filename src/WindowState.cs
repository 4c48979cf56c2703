using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MouseJ.NewObjectButton;
using MouseJ.SelectionPanels;

namespace MouseJ {
    /// <summary>
    /// What the main window shows and how the user is working with it: the panels, the selection,
    /// the keys held down, the drag in progress and the state of the open file.
    /// </summary>
    public class WindowState {
        public List<CagePanel> CagePanels = new List<CagePanel>();
        public List<MousePanel> MousePanels = new List<MousePanel>();
        public List<ProjectPanel> ProjectPanels = new List<ProjectPanel>();
        public List<CagePanel> SelectedCages = new List<CagePanel>();
        public List<MousePanel> SelectedMice = new List<MousePanel>();
        public List<ProjectPanel> SelectedProjects = new List<ProjectPanel>();
        public List<NewCageButton> NewCageButtons = new List<NewCageButton>();
        public NewProjectButton NewProjButton;

        // Anchors of Shift range selection
        public int CageSelectionOrigin;
        public int MouseSelectionOrigin;
        public int ProjectSelectionOrigin;

        public bool CtrlMode;
        public bool ShiftMode;
        /// <summary>
        /// False while a text box takes the keys.
        /// </summary>
        public bool RespondsKeys = true;

        // Drag: where the left button went down (screen), the last point seen, how far the
        // pointer has moved since the press, the control pressed and the drag feedback shown.
        public Point MouseOrigin;
        public Point DragPt;
        public int DragAmount;
        public Control MouseDownSender;
        public Control Overlay;

        public bool ReadOnly;
        public bool CreatedUserFile;
        public bool IsDataDirty;

        public CagePanel GetFirstSelectedCage() {
            return SelectedCages.FirstOrDefault();
        }

        public MousePanel GetFirstSelectedMouse() {
            return SelectedMice.FirstOrDefault();
        }

        public ProjectPanel GetFirstSelectedProject() {
            return SelectedProjects.FirstOrDefault();
        }
    }
}
