/*
 * Receives a Union's payload through IUnionVisitor and forwards it to the FieldDataWrapper given
 * at construction. Each overload passes a pointer to the value to a type-specific Module1 setter.
 * The wrapper pointer is kept raw, so it must stay valid for as long as the visitor is used.
 */
namespace variant_pp {
    internal class UnionVisitor : variant_interface.IUnionVisitor {
        private unsafe FieldDataWrapper* fdw_;
        public unsafe UnionVisitor(FieldDataWrapper* fdw) {
            fdw_ = fdw;
        }
        public unsafe virtual void setData(string s) {
            std.CppValue value;
            Module1.InitCppValueText(&value, s);
            // The finally calls gyv, the same call CppValue.Destroy makes, so the temporary built
            // from the string is released even if the setter throws.
            try {
                Module1.SetFieldDataFromPointer(fdw_, &value);
            } finally {
                Module1.gyv(&value);
            }
        }
        public unsafe virtual void setData(int i) {
            // The pointer refers to this call's own copy of the parameter and is only valid while
            // the call runs.
            Module1.SetFieldDataInt(fdw_, &i);
        }
        public unsafe virtual void setData(double d) {
            Module1.SetFieldDataDouble(fdw_, &d);
        }
        public unsafe virtual void setData([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b) {
            Module1.SetFieldDataBool(fdw_, &b);
        }
        /// <summary>
        /// Called by Union.accept for an unknown tag. It only writes a message to the console and
        /// leaves the field data untouched.
        /// </summary>
        public virtual void catchAll() {
            System.Console.WriteLine("Not defined");
        }
    }
}
