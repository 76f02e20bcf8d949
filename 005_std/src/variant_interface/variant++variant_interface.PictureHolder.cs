/*
 * Holds a byte list together with two ints, X and Y. The constructor stores the list reference
 * itself, not a copy.
 */
namespace variant_interface {
    public struct PictureHolder {
        public System.Collections.Generic.IList<byte> pict;
        public int X;
        public int Y;
        public PictureHolder(System.Collections.Generic.IList<byte> pic, int x, int y) {
            pict = pic;
            X = x;
            Y = y;
        }
    }
}
