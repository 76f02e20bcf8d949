/*
 * Tagged union over string, int, double and bool. Each set method stores its value in its own
 * field and records a tag, and accept reads that tag to call the matching IUnionVisitor.setData
 * overload. The fields sit at distinct offsets, so setting a new type leaves earlier payloads in
 * place, but only the tagged one is visited.
 */
namespace variant_interface {
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 8)]
    public struct Union {
        /// <summary>
        /// The tag is 0 for string, 1 for int, 2 for double and 3 for bool. A default Union has tag
        /// 0 and a null string, so accept on it calls setData with null.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        private sbyte t_;
        [System.Runtime.InteropServices.FieldOffset(16)]
        private string s_;
        [System.Runtime.InteropServices.FieldOffset(4)]
        private int i_;
        [System.Runtime.InteropServices.FieldOffset(8)]
        private double d_;
        [System.Runtime.InteropServices.FieldOffset(1)]
        private bool b_;
        /// <summary>
        /// Each set writes its payload and then its tag, so accept dispatches to the last type set.
        /// </summary>
        public void set([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b) {
            b_ = b;
            t_ = 3;
        }
        public void set(double d) {
            d_ = d;
            t_ = 2;
        }
        public void set(int i) {
            i_ = i;
            t_ = 1;
        }
        public void set(string s) {
            s_ = s;
            t_ = 0;
        }
        public void accept(IUnionVisitor v) {
            switch (t_) {
            case 0:
                v.setData(s_);
                break;
            case 1:
                v.setData(i_);
                break;
            case 2:
                v.setData(d_);
                break;
            case 3:
                v.setData(b_);
                break;
            // Reached only for tags outside 0 to 3; none of the set methods write such a tag.
            default:
                v.catchAll();
                break;
            }
        }
    }
}
