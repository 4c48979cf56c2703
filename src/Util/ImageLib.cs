/*
 * Solid-colour 8×8 bitmaps stand in for panel backgrounds and mouse pictures. Fixed backgrounds
 * are built once when the class initializes. Mouse pictures and per-animal backgrounds go through
 * Cached, so each distinct Color is drawn once and the same Bitmap instance is handed to every
 * caller that asks for it. MouseImage picks its colour from fur and age, while MouseBG and
 * MouseHoverBG share BGColor and differ only in how much they lighten.
 */
using System.Collections.Generic;
using System.Drawing;
using MouseJ.Serializable;

namespace MouseJ.Util {
    /// <summary>
    /// Backgrounds and mouse pictures of the panels: blank placeholders, one plain colour for
    /// each state.
    /// </summary>
    public static class ImageLib {
        /// <summary>
        /// Built once during static initialization and shared by every panel that uses them.
        /// </summary>
        public static readonly Bitmap ProjectBG = Solid(Color.FromArgb(200, 200, 230));
        public static readonly Bitmap ProjectHoverBG = Solid(Color.FromArgb(215, 215, 245));
        public static readonly Bitmap ProjectSelectionBG = Solid(Color.FromArgb(140, 140, 210));
        public static readonly Bitmap CageBG = Solid(Color.FromArgb(225, 225, 225));
        public static readonly Bitmap CageHoverBG = Solid(Color.FromArgb(240, 240, 240));
        public static readonly Bitmap CageSelectionBG = Solid(Color.FromArgb(170, 200, 240));
        public static readonly Bitmap CageButtonBG = Solid(Color.FromArgb(190, 230, 190));
        public static readonly Bitmap Separator = Solid(Color.FromArgb(40, 90, 200));

        /// <summary>
        /// Filled lazily by Cached and never emptied, so it holds one bitmap per distinct colour
        /// ever requested.
        /// </summary>
        private static readonly Dictionary<Color, Bitmap> cache = new Dictionary<Color, Bitmap>();

        /// <summary>
        /// A pup (younger than the weanling age) is paler than an adult of the same fur.
        /// </summary>
        public static Bitmap MouseImage(Fur fur, int age) {
            // Pup means strictly younger than the WeanlingAge setting; at exactly that age the
            // adult colour is used.
            bool pup = age < Properties.Settings.Default.WeanlingAge;
            switch (fur) {
                case Fur.Albino:
                    return Cached(pup ? Color.FromArgb(255, 250, 240) : Color.White);
                case Fur.Agouti:
                    return Cached(pup ? Color.FromArgb(190, 150, 110) : Color.FromArgb(140, 100, 60));
                // Any fur other than Albino or Agouti falls through to the dark grey pair.
                default:
                    return Cached(pup ? Color.FromArgb(110, 110, 110) : Color.FromArgb(40, 40, 40));
            }
        }

        public static Image MouseBG(Animal animal) {
            return Cached(BGColor(animal, 0));
        }

        public static Image MouseHoverBG(Animal animal) {
            return Cached(BGColor(animal, 25));
        }

        /// <summary>
        /// Males blue, females pink, litters and mice of unknown sex yellow; lighter by the given
        /// amount.
        /// </summary>
        private static Color BGColor(Animal animal, int lighter) {
            Color c = Color.FromArgb(235, 225, 170);
            Mouse2 m = animal as Mouse2;
            if (m != null && m.gender == Gender.Male)
                c = Color.FromArgb(185, 210, 235);
            else if (m != null && m.gender == Gender.Female)
                c = Color.FromArgb(235, 195, 215);
            // Each channel is lightened and clamped at 255. For a male with lighter 25:
            // (185,210,235) becomes (210,235,255), because 260 is capped.
            return Color.FromArgb(System.Math.Min(255, c.R + lighter), System.Math.Min(255, c.G + lighter), System.Math.Min(255, c.B + lighter));
        }

        private static Bitmap Cached(Color c) {
            Bitmap b;
            // System.Drawing Color equality also compares whether a colour is named, so
            // Color.White and an ARGB-built white are separate keys.
            if (!cache.TryGetValue(c, out b)) {
                b = Solid(c);
                cache[c] = b;
            }
            return b;
        }

        private static Bitmap Solid(Color c) {
            Bitmap b = new Bitmap(8, 8);
            // Only the Graphics is disposed here; the bitmap goes to the caller, and through
            // Cached it is shared.
            using (Graphics g = Graphics.FromImage(b))
                g.Clear(c);
            return b;
        }
    }
}
