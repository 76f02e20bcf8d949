namespace variant_pp {
    /// <summary>
    /// Visits a Union on behalf of the native wrapper held in fdw_. Unknown tags fall through to
    /// catchAll.
    /// </summary>
    internal class UnionVisitor : variant_interface.IUnionVisitor {
        private unsafe FieldDataWrapper* fdw_;
        public unsafe UnionVisitor(FieldDataWrapper* fdw) {
            fdw_ = fdw;
        }
        public virtual void catchAll() {
            System.Console.WriteLine("Not defined");
        }
    }
}
