/*
 * Record pairing a field name and a Union payload with two ints. The constructor's third argument
 * fills state and its fourth fills type.
 */
namespace variant_interface {
    public struct FieldInfo {
        public string name;
        public int state;
        public Union data;
        public int type;
        public FieldInfo(string n, Union u, int fieldInfo, int t) {
            name = n;
            state = fieldInfo;
            data = u;
            type = t;
        }
    }
}
