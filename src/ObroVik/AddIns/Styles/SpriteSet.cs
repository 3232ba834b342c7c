using System.Drawing;

namespace ObroVik.AddIns.Styles {
    // Pictures of one tooltip for 100 %, 150 % and 200 % display scaling.
    public class SpriteSet {
        public Bitmap Sprite100 { get; set; }
        public Bitmap Sprite150 { get; set; }
        public Bitmap Sprite200 { get; set; }
    }
}
